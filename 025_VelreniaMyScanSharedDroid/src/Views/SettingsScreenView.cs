/*
 * A settings screen that fills its texts from the view model's translations and the session, and
 * routes clicks to navigation or to alert pop-ups. OnCreate sets the layout, resolves the
 * messenger, then wires the close button, the customer card row and the clear-app-data item.
 * Whether a card change or a data clear is allowed depends on the basket state in
 * Session.CoreAppEngine, and refused actions publish a DisplayAlertPopupMessage instead. Back
 * presses are ignored, and on enterprise devices the activity finishes whenever it stops.
 */
using Android.App;
using Android.OS;
using Android.Content.PM;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Plugin.CurrentActivity;
using Velrenia.MyScan.Mobile.ViewModels;
using Velrenia.MyScan.Shared.Droid.Services;
using Velrenia.MyScan.Shared.Droid.Utils;
using Velrenia.MyScan.Shared.Messages;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.Translations;
using MvvmCross;
using MvvmCross.Plugin.Messenger;

namespace Velrenia.MyScan.Shared.Droid.Views
{
    [MvxActivityPresentation]
    [Activity(
        Label = "SettingsScreenView",
        Theme = "@style/AppTheme",
        Name = "velrenia.MyScan.Shared.Droid.Views.SettingsScreenView",
        ScreenOrientation = ScreenOrientation.Landscape)]
    public class SettingsScreenView : MvxAppCompatActivity<SettingsViewModel>
    {
        /// <summary>
        /// Resolved in OnCreate before the click handlers are attached. Every alert in this class
        /// is published through it.
        /// </summary>
        private IMvxMessenger _messenger;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            Velrenia.MyScan.Shared.Droid.Utils.MvxInitializerHelper.EnsureInitialized(ApplicationContext);

            base.OnCreate(savedInstanceState);

            if (savedInstanceState != null && savedInstanceState.ContainsKey("AppIsReloaded"))
            {
                IAppRecoveryService appRecoveryService = Mvx.IoCProvider.Resolve<IAppRecoveryService>();
                appRecoveryService.RecoverAppAsync();

                ViewModel.Log(this.GetType().Name + "::OnCreate : RecoverAppAsync finished");
            }

            SetContentView(Resource.Layout.settings_screen);

            _messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();

            FindViewById<TextView>(Resource.Id.close_button).Click += SettingsScreenView_Click;
            // Most texts come from ViewModel.TextSource keyed by TranslationKeys. The exceptions
            // are the header, which the view model provides directly, and the card value, which is
            // the session's CustomerId.
            FindViewById<TextView>(Resource.Id.close_button).Text = ViewModel.TextSource.GetText(TranslationKeys.GenericCloseMessage);
            FindViewById<TextView>(Resource.Id.text_header_title).Text = ViewModel.HeaderTitle;
            
            // The section title is upper-cased after translation.
            FindViewById<TextView>(Resource.Id.text_general_settings).Text = ViewModel.TextSource.GetText(TranslationKeys.SettingsScreenGeneralSettingsText).ToUpper();
            FindViewById<TextView>(Resource.Id.text_customer_card).Text = ViewModel.TextSource.GetText(TranslationKeys.SettingsScreenCustomerCardText);
            FindViewById<TextView>(Resource.Id.text_customer_card_value).Text = Session.Instance.CustomerId;
            FindViewById<LinearLayout>(Resource.Id.linearlayout_customer_card).Click += SettingsScreenCustomerCard_Click;
            FindViewById<TextView>(Resource.Id.settings_clear_app_data).Click += SettingsScreenClearAppData_Click;
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            outState.PutBoolean("AppIsReloaded", true);
            base.OnSaveInstanceState(outState);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            // Clears the click listeners on the close button and the customer card row once the
            // base teardown has run.
            FindViewById<TextView>(Resource.Id.close_button).SetOnClickListener(null);
            FindViewById<LinearLayout>(Resource.Id.linearlayout_customer_card).SetOnClickListener(null);
        }

        private void SettingsScreenCustomerCard_Click(object sender, System.EventArgs e)
        {
            // The card may be changed when there is no engine or basket, or when the basket is New
            // or Cancelled. For example, with a basket in any other state, the user gets the
            // not-allowed alert instead of the set-customer screen.
            if (Session.CoreAppEngine?.Basket == null || Session.CoreAppEngine?.Basket != null && Session.CoreAppEngine.Basket.BasketState == Core.Baskets.BasketState.New
                || Session.CoreAppEngine?.Basket != null && Session.CoreAppEngine.Basket.BasketState == Core.Baskets.BasketState.Cancelled)
            {
                ViewModel.GoToSetCustomerScreenViewCommand.Execute();
            }
            else
            {
                // Only the translated title, message and OK label are set, and every other
                // argument is null or false.
                _messenger.Publish(new DisplayAlertPopupMessage(this, new DisplayAlertPopupEventArgs(
                    null,
                    null,
                    ViewModel.TextSource.GetText(TranslationKeys.GenericNotAllowed),
                    ViewModel.TextSource.GetText(TranslationKeys.SettingsScreenChangeCustomerCardErrorMessage),
                    ViewModel.TextSource.GetText(TranslationKeys.GenericOk),
                    null,
                    null, null, null, false)));
            }
        }

        private void SettingsScreenClearAppData_Click(object sender, System.EventArgs e)
        {
            IDialogService dialogService = Mvx.IoCProvider.Resolve<IDialogService>();
            // Stricter than the card check, because a Cancelled basket does not allow clearing.
            // Only no basket or a New one does.
            if (Session.CoreAppEngine?.Basket == null || Session.CoreAppEngine?.Basket != null && Session.CoreAppEngine.Basket.BasketState == Core.Baskets.BasketState.New)
            {
                // ClearAppDataContinue is handed to the pop-up alongside the Continue and Cancel
                // labels. This class calls it from nowhere else.
                _messenger.Publish(new DisplayAlertPopupMessage(this, new DisplayAlertPopupEventArgs(
                    null,
                    null,
                    ViewModel.TextSource.GetText(TranslationKeys.GenericAreYouSure),
                    ViewModel.TextSource.GetText(TranslationKeys.SettingsScreenClearAppDataMessage),
                    ViewModel.TextSource.GetText(TranslationKeys.GenericContinue),
                    ViewModel.TextSource.GetText(TranslationKeys.GenericCancel),
                    null, ClearAppDataContinue, null, false)));
            }
            else
            {
                _messenger.Publish(new DisplayAlertPopupMessage(this, new DisplayAlertPopupEventArgs(
                   null,
                   null,
                   ViewModel.TextSource.GetText(TranslationKeys.GenericNotAllowed),
                   ViewModel.TextSource.GetText(TranslationKeys.SettingsScreenClearAppDataErrorMessage),
                   ViewModel.TextSource.GetText(TranslationKeys.GenericOk),
                   null,
                   null, null, null, false)));
            }
        }

        private void ClearAppDataContinue()
        {

            // Clear is called before the set-customer navigation starts.
            ViewModel.Clear();
            ViewModel.GoToSetCustomerScreenViewCommand.Execute();
        }

        private void SettingsScreenView_Click(object sender, System.EventArgs e)
        {
            // When settings were opened from the set-customer screen, closing opens the set-store
            // screen. Any other previous view model just closes settings.
            if(Session.Instance.PreviousViewModel == typeof(Velrenia.MyScan.Mobile.ViewModels.SetCustomerViewModel))
            {
                ViewModel.GoToSetStoreScreenViewCommand.Execute();
            }
            else 
            {
                ViewModel.CloseCommand();
            }
        }

        /// <summary>
        /// This handler and the next two null-check the view model's command, so a missing command
        /// makes the event do nothing.
        /// </summary>
        private void CurrentEndpointButton_Click(object sender, System.EventArgs e)
        {
            ViewModel.GoToCurrentEndPointScreenCommand?.Execute();
        }

        private void ScanLocationQRCodeButton_Click(object sender, System.EventArgs e)
        {
            ViewModel.ScanLocationQRCodeCommand?.Execute();
        }

        private void GeolocationSwitch_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            // Turning the switch on goes through ChangeGeolocationStateCommand, while turning it
            // off sets IsGeolocationActive to false directly without a command.
            if (e.IsChecked)
            {
                ViewModel.ChangeGeolocationStateCommand?.Execute();
            }
            else
            {
                ViewModel.IsGeolocationActive = false;
            }
        }
		
	    /// <summary>
	    /// This empty override keeps the back button from leaving settings, so the close button is
	    /// the way out.
	    /// </summary>
	    public override void OnBackPressed()
        {
            //DO Nothing
        }

        protected override void OnStop()
        {
            base.OnStop();
			
	       if(Session.Instance.IsEnterpriseDevice)
           {
               ViewModel.Log(this.GetType().Name + " - OnStop: Will call Finish next.");
               this.Finish(); 
           }
        }
    }
}
