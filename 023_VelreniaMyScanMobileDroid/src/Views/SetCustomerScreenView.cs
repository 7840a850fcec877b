/*
 * Activity where the user enters a customer card number and confirms it with the keyboard's Done
 * key. When Android recreates it from saved state, the "AppIsReloaded" flag written in
 * OnSaveInstanceState triggers app recovery. A card number already held by the view model
 * pre-fills the field. Errors during UI setup are reported to App Center instead of crashing the
 * activity. The back button does nothing, and permission results go to a callback from the IoC
 * container.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using MvvmCross.Droid.Support.V7.AppCompat;
using Velrenia.MyScan.Mobile.ViewModels;
using System.Collections.Generic;
using Microsoft.AppCenter.Crashes;
using Velrenia.MyScan.Mobile.Droid.Services;
using Velrenia.MyScan.Shared.Droid.Utils;
using Velrenia.MyScan.Shared.ViewModels;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross;
using Velrenia.MyScan.Shared.Droid.Services;
using Android.Widget;
using View = Android.Views.View;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views.InputMethods;

namespace Velrenia.MyScan.Mobile.Droid.Views
{
    [MvxActivityPresentation]
    [Activity(Label = "SetCustomerScreenView", Theme = "@style/AppTheme", Name = "velrenia.MyScan.Mobile.Droid.Views.SetCustomerScreenView", ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = Android.Views.SoftInput.AdjustPan)]
    public class SetCustomerScreenView : MvxAppCompatActivity<SetCustomerViewModel>
    {
        private EditText _editTextCustomerCard;

        protected override void OnCreate(Bundle bundle)
        {
            // Runs before base.OnCreate so that MvvmCross initialization for this application
            // context is in place before the base activity sets up its view model.
            MvxInitializerHelper.EnsureInitialized(ApplicationContext);
            base.OnCreate(bundle);

            // The key is present only when Android restores this activity from a bundle saved by
            // OnSaveInstanceState. A first launch passes a null bundle and skips recovery.
            if (bundle?.ContainsKey("AppIsReloaded") == true)
            {
                var serv = Mvx.IoCProvider.Resolve<IAppRecoveryService>();
                serv.RecoverAppAsync();

                ViewModel.Log($"{GetType().Name}::OnCreate : RecoverAppAsync finished");
            }

            SetContentView(Resource.Layout.set_customer_screen);

            try
            {
                _editTextCustomerCard = FindViewById<EditText>(Resource.Id.edittext_customer_card);
                _editTextCustomerCard.EditorAction += HandleEditorAction;

                // A null or whitespace-only card number leaves the field as inflated. A value such
                // as "  123 " is not blank and is copied untrimmed.
                if (ViewModel.CardNumber != null && ViewModel.CardNumber.Trim().Length > 0)
                {
                    _editTextCustomerCard.Text = ViewModel.CardNumber;
                }
            }
            catch (System.Exception e)
            {
                // A missing view or a failed subscription is tracked with the view and method
                // names and then swallowed, so the screen still opens.
                Dictionary<string, string> analyticsProperties = new Dictionary<string, string>
                {
                    { "View", nameof(SetCustomerScreenView) },
                    { "Method", "OnCreate" }
                };

                Crashes.TrackError(e, analyticsProperties);
            }
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            outState.PutBoolean("AppIsReloaded", true);
            base.OnSaveInstanceState(outState);
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Focus moves to the use-card button on each resume so that the card field does not
            // start focused.
            var button = FindViewById<Button>(Resource.Id.button_use_card);
            button?.RequestFocus();
            button?.RequestFocusFromTouch();
        }

        void HandleEditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            // Only Done runs UseCard and consumes the event. Other IME actions stay unhandled and
            // fall back to the platform's default handling.
            e.Handled = false;
            if (e.ActionId == ImeAction.Done)
            {
                ViewModel.UseCard.Execute();
                e.Handled = true;
            }
        }

        public override void OnBackPressed()
        {
            // Disables the back button on the customer screen.
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            Mvx.IoCProvider.Resolve<ActivityCompat.IOnRequestPermissionsResultCallback>().OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        protected override void OnDestroy()
        {
            _editTextCustomerCard.EditorAction -= HandleEditorAction;
            base.OnDestroy();
        }
    }
}
