/*
 * Holds everything a popup request can specify: texts, button titles, button callbacks, a
 * transition-completed callback, an error code and a scanner flag. Every constructor argument is
 * optional, defaulting to null or false, so callers set only what they need through named
 * arguments. All properties are get-only, so an instance cannot change after construction.
 */
using System;

namespace Velrenia.MyScan.Shared.Messages
{
    public class DisplayAlertPopupEventArgs
    {
        public Action PopupTransitionCompletedAction { get; }
        public string Title { get; }
        public string Message { get; }
        public string PositiveButtonTitle { get; }
        public string NegativeButtonTitle { get; }
        public string NeutralButtonText { get; }
        public Action PositiveButtonAction { get; }
        public Action NegativeButtonAction { get; }
        public bool EnableBarcodeScannerAtClose { get; }
        public string ErrorCode { get; }

        /// <summary>
        /// errorCode comes first in the parameter list but is assigned last. Positional callers
        /// must follow this parameter order, not the property order.
        /// </summary>
        public DisplayAlertPopupEventArgs(
            string errorCode = null,
            Action popupTransitionCompletedAction = null,
            string title = null,
            string message = null,
            string positiveButtonTitle = null,
            string negativeButtonTitle = null,
            string neutralButtonText = null,
            Action positiveButtonAction = null,
            Action negativeButtonAction = null,
            bool enableBarcodeScannerAtClose = false
        )
        {
            PopupTransitionCompletedAction = popupTransitionCompletedAction;
            Title = title;
            Message = message;
            PositiveButtonTitle = positiveButtonTitle;
            NegativeButtonTitle = negativeButtonTitle;
            NeutralButtonText = neutralButtonText;
            PositiveButtonAction = positiveButtonAction;
            NegativeButtonAction = negativeButtonAction;
            // Defaults to false unless the caller asks for it.
            EnableBarcodeScannerAtClose = enableBarcodeScannerAtClose;
            ErrorCode = errorCode;
        }
    }
}
