/*
 * Snackbar arguments whose text fields are never null. A missing message or button label becomes
 * an empty string, the button action may stay null, and displayLength defaults to -2, which is
 * passed through unchanged.
 */
using System;

namespace Velrenia.MyScan.Shared.Messages
{
    public class DisplaySnackbarMessageArgs
    {
        public DisplaySnackbarMessageArgs(
            string message = null,
            string buttonLabel = null,
            Action buttonAction = null,
            int displayLength = -2
        )
        {
            Message = message ?? string.Empty;
            ButtonLabel = buttonLabel ?? string.Empty;
            ButtonAction = buttonAction;
            DisplayLength = displayLength;
        }

        public string Message { get; }

        public string ButtonLabel { get; }

        public Action ButtonAction { get; }

        public int DisplayLength { get; }
    }
}
