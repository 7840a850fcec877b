/*
 * Runs caller actions and functions behind a progress popup and turns any exception into a logged
 * error plus an alert popup. Execute routes to ShowProgressDialogAndExecute, whose finally block
 * publishes a dismiss message whether the work succeeds or throws. The catch in Execute then logs
 * the error and shows the alert. Every popup is driven by messages published on the lazily
 * resolved messenger, with text looked up through the translation binder. The generic Execute
 * returns default(T) on failure, so that result looks the same as a real default return value.
 */
using System;
using Velrenia.MyScan.Core.Logging;
using Velrenia.MyScan.Shared.Messages;
using Velrenia.MyScan.Shared.Translations;
using MvvmCross;
using MvvmCross.Localization;
using MvvmCross.Plugin.Messenger;
using Timer = System.Timers.Timer;

namespace Velrenia.MyScan.Shared.Services
{
    public class ErrorHandlerService : IErrorHandlerService
    {
        #region Fields

        private IMvxMessenger _mvxMessenger;
        /// <summary>
        /// Timer interval in milliseconds: 20000 ms is 20 seconds.
        /// </summary>
        private const int _progressDialogTimeout = 20000;
        /// <summary>
        /// Resolved from the IoC container on first access and reused after that.
        /// </summary>
        protected IMvxMessenger MvxMessenger => _mvxMessenger ?? (_mvxMessenger = Mvx.IoCProvider.Resolve<IMvxMessenger>());
        private IMvxLanguageBinder _textSource => new MvxLanguageBinder(AppConstants.GeneralNamespace, "Translations");

        #endregion

        #region Execute Action/Function

        /// <summary>
        /// When showProgress is false, the action runs directly and no popup message is published,
        /// but exceptions are still caught.
        /// </summary>
        public void Execute(Action action, bool showProgress = true, string errorMessage = null)
        {
            try
            {
                if (showProgress)
                {
                    ShowProgressDialogAndExecute(action);
                }
                else
                {
                    action.Invoke();
                }
            }
            catch (Exception ex)
            {
                LogError("Error executing action:", ex);
                // A null or whitespace errorMessage falls back to the generic translated message.
                ShowErrorDialog(errorMessage);
            }
        }

        /// <summary>
        /// Unlike the action overload, this one has no showProgress switch, so the progress popup
        /// is always published.
        /// </summary>
        public T Execute<T>(Func<T> func, string errorMessage = null)
        {
            var result = default(T);
            try
            {
                result = ShowProgressDialogAndExecute(func);
            }
            catch (Exception ex)
            {
                LogError("Error executing function:", ex);
                ShowErrorDialog(errorMessage);
            }

            return result;
        }

        private void LogError(string message, Exception ex)
        {
            LogService.Instance.Error(message, ex);
        }

        #endregion



        #region Dialogs

        /// <summary>
        /// Any failure while building or publishing the alert is only logged, so this method does
        /// not throw back out of Execute's catch block.
        /// </summary>
        private void ShowErrorDialog(string errorMessage = null)
        {
            try
            {
                var okText = _textSource.GetText(TranslationKeys.GenericOk);
                var title = _textSource.GetText(TranslationKeys.GenericErrorTitle);
                var message = string.IsNullOrWhiteSpace(errorMessage) ? _textSource.GetText(TranslationKeys.GenericErrorMessage) : errorMessage;

                // On the Execute path the finally block has already published one dismiss, so this
                // is a second dismiss that comes before the alert.
                MvxMessenger.Publish(new DismissProgressPopupMessage(this, new DisplayAlertPopupEventArgs()));

                MvxMessenger.Publish(new DisplayAlertPopupMessage(this,
                    new DisplayAlertPopupEventArgs(null, null, title, message, okText)));
            }
            catch (Exception ex)
            {
                LogError("Error showing dialog:", ex);
            }
        }

        private void ShowProgressDialogAndExecute(Action action)
        {
            // The resolved dialog service is used only as the argument to
            // StartProgressDialogTimer.
            var dialogService = Mvx.IoCProvider.Resolve<IDialogService>();
            try
            {
                var title = _textSource.GetText(TranslationKeys.GenericLoading);
                var message = _textSource.GetText(TranslationKeys.GenericPleaseWait);

                MvxMessenger.Publish(new DisplayProgresPopupMessage(this,
                    (new DisplayAlertPopupEventArgs(null, null, title, message))));

                StartProgressDialogTimer(dialogService);
                action.Invoke();
            }
            finally
            {
                // Runs even when the action throws, and before the exception reaches the catch in
                // Execute.
                MvxMessenger.Publish(new DismissProgressPopupMessage(this, new DisplayAlertPopupEventArgs()));
            }
        }

        private T ShowProgressDialogAndExecute<T>(Func<T> func)
        {
            var result = default(T);
            var dialogService = Mvx.IoCProvider.Resolve<IDialogService>();
            try
            {
                var title = _textSource.GetText(TranslationKeys.GenericLoading);
                var message = _textSource.GetText(TranslationKeys.GenericPleaseWait);

                MvxMessenger.Publish(new DisplayProgresPopupMessage(this,
                    (new DisplayAlertPopupEventArgs(null, null, title, message))));

                StartProgressDialogTimer(dialogService);
                result = func.Invoke();
            }
            finally
            {
                MvxMessenger.Publish(new DismissProgressPopupMessage(this, new DisplayAlertPopupEventArgs()));
            }

            return result;
        }

        /// <summary>
        /// The timer fires once after 20 seconds. Its handler unsubscribes itself, stops and
        /// disposes the timer, and clears the captured variable; it touches neither the dialog
        /// service nor any popup.
        /// </summary>
        private void StartProgressDialogTimer(IDialogService dialogService)
        {
            var timer = new Timer(_progressDialogTimeout);
            // The handler is declared as null first so the lambda can refer to itself when it
            // unsubscribes.
            System.Timers.ElapsedEventHandler handler = null;
            handler = (s, e) =>
            {
                if (timer != null)
                {
                    timer.Elapsed -= handler;
                    timer.Stop();
                    timer.Dispose();
                    timer = null;
                }
            };
            timer.Elapsed += handler;
            timer.Enabled = true;
        }

        #endregion
    }
}
