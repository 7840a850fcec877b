/*
 * Shows an alert saying the app cannot run without its permissions, then ends the process.
 * OnCreateDialog builds the alert on the current activity and gets the title, message and button
 * text through TryGetTranslation, which uses built-in English text when a lookup fails. The button
 * callback and OnDestroy both call KillProcess on the app's own pid, so closing the dialog ends
 * the app. The one exception is a configuration change on a live host activity, which lets the
 * dialog be destroyed without killing the process.
 */
using System;
using Android.Content;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using MvvmCross.Localization;
using Plugin.CurrentActivity;
using Velrenia.MyScan.Shared.Droid;
using Android.Widget;
using MvvmCross.Droid.Support.V4;
using MvvmCross.ViewModels;
using Velrenia.MyScan.Shared.ViewModels;
using Velrenia.MyScan.Shared.Messages;
using MvvmCross;
using MvvmCross.Plugin.Messenger;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Velrenia.MyScan.Shared.Translations;

namespace Velrenia.MyScan.Shared.Droid.Dialogs
{
    public class CloseApplicationDialogFragment : Android.Support.V4.App.DialogFragment
    {

        /// <summary>
        /// Fallback texts, used whenever the translation lookup throws, so the dialog always has
        /// readable content.
        /// </summary>
        private const string DefaultPermissionDeniedTitle = "Permissions Required";
        private const string DefaultPermissionDeniedMessage = "The application cannot start without the required permissions. It will now close!";
        private const string DefaultPermissionDeniedButtonText = "Noted";

        /// <summary>
        /// Expression-bodied, so every access builds a new binder and each TryGetTranslation call
        /// reads through a fresh instance.
        /// </summary>
        private IMvxLanguageBinder TextSource => new MvxLanguageBinder(AppConstants.GeneralNamespace, "Translations");

        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {


            // The builder is tied to whichever activity CrossCurrentActivity reports as current,
            // not to this fragment's own Activity.
            var builder = new AlertDialog.Builder(Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity);

            string permissionDenyedTitle;
            TryGetTranslation(TranslationKeys.PermissionDialogTitleMessage, out permissionDenyedTitle, DefaultPermissionDeniedTitle);
            builder.SetTitle(permissionDenyedTitle);

            string permmissionDeniedMessage;
            TryGetTranslation(TranslationKeys.PermissionDialogDeniedMessage,out permmissionDeniedMessage, DefaultPermissionDeniedMessage);
            builder.SetMessage(permmissionDeniedMessage);

            string okButtonText;
            TryGetTranslation(TranslationKeys.PermissionDialogOkMessage, out okButtonText, DefaultPermissionDeniedButtonText);
            builder.SetPositiveButton(okButtonText,
                       //this will kill the application
                       (senderAlert, args) =>
                       {
                           HandlePermissionsDenied();
                       }
            );
            return builder.Create();
        }
        /// <summary>
        /// Translats the <see cref="translationKey"/> value.
        /// </summary>
        /// <param name="translationKey">The translation key.</param>
        /// <param name="translatedMessage">The translated message. If the value could not be translated <see cref="defaultMessage">defaultMessage</see> will be set.</param>
        /// <param name="defaultMessage">Default message.</param>
        /// <returns></returns>
        private bool TryGetTranslation(string translationKey, out string translatedMessage, string defaultMessage = "")
        {
            var translated = false;
            // Any exception from GetText sends control to the fallback, not only a missing key;
            // translated then stays false and the out value gets defaultMessage.
            try
            {
                translatedMessage = TextSource.GetText(translationKey);
                translated = true;
            }
            catch (Exception)
            {
                translatedMessage = defaultMessage;
            }
            return translated;
        }


        private void HandlePermissionsDenied()
        {
            //  Kill the application due to lack of permissions
            Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // A configuration change destroys and recreates the dialog. So the process survives
            // only when the host activity exists and reports IsChangingConfigurations; any other
            // destruction ends the app, including one with no attached activity.
            if (Activity == null || !Activity.IsChangingConfigurations)
                Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
            
        }

        

    }
}
