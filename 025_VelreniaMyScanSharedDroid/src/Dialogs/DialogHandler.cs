/*
 * Shows alerts, progress spinners, snackbars and toasts over the current activity and keeps the
 * barcode scanner in step with them. Alert and progress dialogs disable the scanner while shown
 * and re-enable it when dismissed or when showing fails. Dismissing an alert also publishes
 * AlertPopupDismissedMessage and ReadyForMediaMessages, and the latter lets queued advertisements
 * start playing. Init must be called before the alert and progress methods, because they use the
 * scanner service and messenger it resolves. Only the latest progress dialog, alert and snackbar
 * are tracked.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Support.Design.Widget;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Velrenia.MyScan.Core.Logging;
using Velrenia.MyScan.Shared.Messages;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.ViewModels;
using MvvmCross;
using MvvmCross.Plugin.Messenger;
using Plugin.CurrentActivity;
using Path = Android.Graphics.Path;
using Xamarin.Essentials;
using AlertDialog = Android.App.AlertDialog;
using Exception = System.Exception;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Droid.Support.V7.AppCompat;
using Android.Content.PM;
using Velrenia.MyScan.Shared.Advertisements;
using ToastLength = Android.Widget.ToastLength;

namespace Velrenia.MyScan.Shared.Droid.Dialogs
{
    public class DialogHandler
    {
        private ProgressDialog _progressDialog;
        private AlertDialog _displayedAlertDialog;
        private Snackbar _snackBar;
        private IBarcodeScannerService _barcodeScannerService;
        protected IMvxMessenger _mvxMessenger;

        /// <summary>
        /// Each dependency is resolved only if not already set, so repeated calls keep the first
        /// instances.
        /// </summary>
        public void Init()
        {
            if (_mvxMessenger == null)
            {
                _mvxMessenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
            }
                
            if (_barcodeScannerService == null)
            {
                _barcodeScannerService = Mvx.IoCProvider.Resolve<IBarcodeScannerService>();
            }
        }

        public void ShowAlertDialog(string title, string message, string positiveButtonText, string negativeButtonText = null, string neutralButtonText = null,
            Action positiveButtonHandler = null, Action negativeButtonHandler = null, bool enableBarcodeScannerAtClose = true, bool
            cancelable = false, Action completionHandler = null, string errorCode = null)
        {
            try
            {
                AlertDialog.Builder alert = new AlertDialog.Builder(CrossCurrentActivity.Current.Activity);
                if (!string.IsNullOrEmpty(title))
                {
                    alert.SetTitle(title);
                }

                // A null message throws here, and the catch below re-enables the scanner and logs,
                // so no dialog appears.
                message = message.Replace("\n", "<br>");
                // Replaces any newline characters in message "\n" with html compliant "<br>" for android to throw into a new line.

                alert.SetMessage(Html.FromHtml(message));

                // Each button is added only when its text is non-empty. A button whose handler is
                // null just closes the dialog.
                if (!string.IsNullOrEmpty(positiveButtonText))
                {
                    alert.SetPositiveButton(positiveButtonText, (senderAlert, args) =>
                    {
                        positiveButtonHandler?.Invoke();
                    });
                }

                if (!string.IsNullOrEmpty(negativeButtonText))
                {
                    alert.SetNegativeButton(negativeButtonText, (senderAlert, args) =>
                    {
                        negativeButtonHandler?.Invoke();
                    });
                }
                if (!string.IsNullOrEmpty(neutralButtonText))
                {
                    // The neutral button only disposes the builder; the dialog itself closes
                    // through the standard button dismissal.
                    alert.SetNeutralButton(neutralButtonText, delegate (object a, DialogClickEventArgs e) {
                            alert.Dispose();
                        }
                        );
                }

                alert.SetCancelable(cancelable);

                AlertDialog alertDialog = alert.Create();
                // Tracked until dismissal so IsAlertDialogDisplayed can report it. A newer alert
                // overwrites the reference.
                _displayedAlertDialog = alertDialog;

                // Runs however the alert closes, by button or by cancel, so the scanner comes back
                // and both messages are sent.
                alertDialog.DismissEvent += (sender, args) =>
                {
                    _displayedAlertDialog = null;
                    _barcodeScannerService.EnableBarcodeScanner();
                    _mvxMessenger.Publish(new AlertPopupDismissedMessage(this));
                    _mvxMessenger.Publish(new ReadyForMediaMessages(this));
                };

                alertDialog.ShowEvent += (sender, args) =>
                {
                    // Scanning stays disabled from the moment the alert becomes visible until the
                    // dismiss handler above runs.
                    alertDialog.CurrentFocus?.ClearFocus();
                    _barcodeScannerService.DisableBarcodeScanner();
                };

                ShowFullscreen(alertDialog);
            }
            catch (Exception ex)
            {
                _barcodeScannerService.EnableBarcodeScanner();
                LogService.Instance?.Error("Exception in ShowAlertDialog", ex);
            }
        }

        public static void ShowFullscreen(Dialog dialog)
        {
            // The window is fetched before Show and made fullscreen after it.
            var window = dialog.Window;
            dialog.Show();
            window.MakeFullscreenIfNotAlready();
        }

        public void ShowProgressDialog(string title, string message, Action completionHandler)
        {
            try
            {
                _barcodeScannerService.DisableBarcodeScanner();
                var currentActivity = CrossCurrentActivity.Current.Activity;

                // When the current activity is a dialog-style screen that is already closing, the
                // spinner is attached to its Parent instead. A null parent falls through to the
                // else branch.
                if (IsCurrentActivityARichPopupInClosingProcess())
                {
                    currentActivity = currentActivity.Parent;
                }

                if (currentActivity != null)
                {
                    // Each call replaces the tracked dialog, so DismissProgressDialog affects only
                    // the latest one.
                    _progressDialog = new ProgressDialog(currentActivity) { Indeterminate = true };
                    _progressDialog.SetProgressStyle(ProgressDialogStyle.Spinner);

                    if (!string.IsNullOrEmpty(title))
                    {
                        _progressDialog.SetTitle(title);
                    }

                    if (!string.IsNullOrEmpty(message))
                    {
                        _progressDialog.SetMessage(message);
                    }

                    _progressDialog.SetCancelable(false);
                    // The completion handler waits until the spinner is actually visible, so the
                    // work it starts runs with the spinner on screen.
                    _progressDialog.ShowEvent += (sender, args) =>
                    {
                        completionHandler.Invoke();
                    };
                    ShowFullscreen(_progressDialog);
                }
                else
                {
                    // With no activity to host the spinner, scanning is restored and the handler
                    // runs at once. Callers therefore get their callback unless an exception is
                    // caught.
                    _barcodeScannerService.EnableBarcodeScanner();
                    completionHandler.Invoke();
                }
            }
            catch (Exception ex)
            {
                _barcodeScannerService.EnableBarcodeScanner();
                LogService.Instance?.Error("Exception in ShowProgressDialog", ex);
            }
        }

        public void DismissProgressDialog(Action completionHandler)
        {
            if (_progressDialog != null)
            {
                // The scanner is re-enabled only when the dismissal completes. The field keeps its
                // reference, so a later call dismisses the same dialog again.
                _progressDialog.DismissEvent += (sender, args) =>
                {
                    _barcodeScannerService.EnableBarcodeScanner();
                };

                _progressDialog.Dismiss();
            }

            // Runs immediately, whether or not a progress dialog existed, without waiting for the
            // dismiss event.
            completionHandler.Invoke();
        }

        public void ShowSnackbar(string message, string buttonLabel, Action buttonAction, int displayLength)
        {
            // The root view of the content area anchors the snackbar, and displayLength is passed
            // straight to Snackbar.Make as its duration.
            var coordinatorLayoutView = CrossCurrentActivity.Current.Activity.FindViewById(Android.Resource.Id.Content).RootView;
            var snackbar = Snackbar.Make(coordinatorLayoutView, message, displayLength).SetAction(buttonLabel, v => buttonAction.Invoke());
            // Colors and text sizes come from app resources. GetDimension returns pixels, which is
            // why sizes use ComplexUnitType.Px.
            snackbar.SetActionTextColor(coordinatorLayoutView.Resources.GetColor(Resource.Color.primary_accent, null));
            snackbar.View.SetBackgroundColor(coordinatorLayoutView.Resources.GetColor(Resource.Color.content_background, null));
            var tv = snackbar.View.FindViewById<TextView>(Resource.Id.snackbar_action);
            tv.SetTextSize(ComplexUnitType.Px, coordinatorLayoutView.Resources.GetDimension(Resource.Dimension.font_size_large));

            var messageView = snackbar.View.FindViewById<TextView>(Resource.Id.snackbar_text);
            messageView.SetTextColor(coordinatorLayoutView.Resources.GetColor(Resource.Color.primary_text, null));
            messageView.SetTextSize(ComplexUnitType.Px, coordinatorLayoutView.Resources.GetDimension(Resource.Dimension.font_size_normal));
            // Kept so DismissSnackBar can close the most recent snackbar; earlier ones are no
            // longer reachable from here.
            _snackBar = snackbar;

            snackbar.Show();
        }

        public void DismissSnackBar()
        {
            // Does nothing if no snackbar has been shown.
            _snackBar?.Dismiss();
        }

        public void ShowToastMessage(string message, bool isToastLongDuration)
        {
            Context context = CrossCurrentActivity.Current.Activity;

            Toast toast = Toast.MakeText(context, message, isToastLongDuration ? ToastLength.Long : ToastLength.Short);
            toast.Show();
        }

        /// <summary>
        /// Looks for a BaseDialogViewModel behind either of the two MvvmCross activity base types.
        /// Any other activity or view model type gives false.
        /// </summary>
        private static bool IsCurrentActivityARichPopupInClosingProcess()
        {
            var currentActivity = CrossCurrentActivity.Current.Activity;

            var currentActivityAsMvxCompat = currentActivity as MvxAppCompatActivity;
            
            var currentViewModel = currentActivityAsMvxCompat?.ViewModel as BaseDialogViewModel;
            if (currentViewModel == null)
            {
                var currentActivityAsMvxCompactV4 = currentActivity as MvxFragmentActivity;
                currentViewModel = currentActivityAsMvxCompactV4?.ViewModel as BaseDialogViewModel;
            }

            return currentViewModel?.IsInProgressWithClosing ?? false;
        }

        public bool IsAlertDialogDisplayed()
        {
            // True from the creation of an alert until its dismiss event clears the field.
            return _displayedAlertDialog != null;
        }
    }
}
