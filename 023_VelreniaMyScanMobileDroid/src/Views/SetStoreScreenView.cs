/*
 * Drawer-based activity for choosing a store by scanning its QR code, with its layout supplied to
 * the base class through GetLayoutResourceId. OnCreate runs app recovery when the activity is
 * restored from saved state. It then fills the instructions and button text from the view model's
 * translations, shows the QR mapping image and wires the scan button to ScanStoreCommand.
 * OnDestroy clears that button's click listener.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross;
using Velrenia.MyScan.Mobile.Droid.Services;
using Velrenia.MyScan.Mobile.ViewModels;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.Translations;
using Plugin.CurrentActivity;
using System;
using System.Threading.Tasks;
using Velrenia.MyScan.Shared;
using Velrenia.MyScan.Shared.Droid.Utils;
using Velrenia.MyScan.Shared.Droid.Views;
using Velrenia.MyScan.Shared.ViewModels;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Velrenia.MyScan.Shared.Droid.Services;

namespace Velrenia.MyScan.Mobile.Droid.Views
{
    [MvxActivityPresentation]
    [Activity(Label = "SetStoreScreenView", Theme = "@style/AppTheme", Name = "velrenia.MyScan.Mobile.Droid.Views.SetStoreScreenView", ScreenOrientation = ScreenOrientation.Portrait)]
    public class SetStoreScreenView : BaseDrawerLayoutView<SetStoreViewModel>
    {
        protected override int GetLayoutResourceId()
        {
            return Resource.Layout.set_store_screen;
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // This is the same recovery check as on the customer screen. The flag set in
            // OnSaveInstanceState marks a restore, while a fresh start has no bundle.
            if (bundle?.ContainsKey("AppIsReloaded") == true)
            {
                var serv = Mvx.IoCProvider.Resolve<IAppRecoveryService>();
                serv.RecoverAppAsync();

                ViewModel.Log($"{GetType().Name}::OnCreate : RecoverAppAsync finished");
            }

            // The text comes from TextSource at runtime, so the screen follows the current
            // translation rather than strings fixed in the layout.
            FindViewById<TextView>(Resource.Id.set_store_instructions_text).Text =
                ViewModel.TextSource.GetText(TranslationKeys.SetStoreInstructionsText);
            FindViewById<ImageView>(Resource.Id.qrmapping_image).SetImageResource(Resource.Drawable.qrmapping);

            FindViewById<Button>(Resource.Id.button_scan_store_geo_inactive).Text = ViewModel.TextSource.GetText(TranslationKeys.SetStoreScreenScanQrCode);
            FindViewById<Button>(Resource.Id.button_scan_store_geo_inactive).Click += SetStoreScreenButtonScanGeolocationInactive_Click;
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            // Marks any saved state so that OnCreate can recognize a restore and run recovery.
            outState.PutBoolean("AppIsReloaded", true);
            base.OnSaveInstanceState(outState);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            FindViewById<Button>(Resource.Id.button_scan_store_geo_inactive).SetOnClickListener(null);
            FindViewById<Button>(Resource.Id.button_scan_store_geo_inactive).SetOnClickListener(null);
        }

        private void SetStoreScreenButtonScanGeolocationActive_Click(object sender, EventArgs e)
        {
            // Runs the async basket start on the thread pool. The click handler returns at once,
            // and the UI thread does not await the task.
            Task.Run(async () => await ViewModel.StartBasketWithGeolocationDataAsync());
        }

        private void SetStoreScreenButtonScanGeolocationInactive_Click(object sender, EventArgs e)
        {
            ViewModel.ScanStoreCommand.Execute();
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            // Hands permission results to whichever callback the IoC container resolves, without
            // calling the base implementation.
            Mvx.IoCProvider.Resolve<ActivityCompat.IOnRequestPermissionsResultCallback>().OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
    }
}
