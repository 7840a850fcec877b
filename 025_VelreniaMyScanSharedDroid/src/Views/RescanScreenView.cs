/*
 * Shows a barcode image built from the view model's PosRescanBarcode and ignores the back button,
 * so the user stays on this screen. OnCreate starts app recovery when rebuilt from saved state and
 * sets the layout. It then asks TryGetRescanBarcodeBitmap for an image and puts it in the
 * rescan_qr_code ImageView only on success. On enterprise devices the screen finishes whenever it
 * stops.
 */
using System;
using Android.App;
using Android.OS;
using Android.Content.PM;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Plugin.CurrentActivity;
using Velrenia.MyScan.Shared.Droid.Services;
using Velrenia.MyScan.Shared.Droid.Utils;
using Velrenia.MyScan.Shared.ViewModels;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.Translations;
using MvvmCross;


namespace Velrenia.MyScan.Shared.Droid.Views
{
    [MvxActivityPresentation]
    [Activity(
        Label = "RescanScreenView",
        Theme = "@style/AppTheme",
        Name = "velrenia.MyScan.Shared.Droid.Views.RescanScreenView",
        ScreenOrientation = ScreenOrientation.Landscape)]
    public class RescanScreenView : MvxAppCompatActivity<IRescanScreenViewModel>
    {

        protected override void OnCreate(Bundle bundle)
        {
            Velrenia.MyScan.Shared.Droid.Utils.MvxInitializerHelper.EnsureInitialized(ApplicationContext);

            base.OnCreate(bundle);

            if (bundle != null && bundle.ContainsKey("AppIsReloaded"))
            {
                IAppRecoveryService appRecoveryService = Mvx.IoCProvider.Resolve<IAppRecoveryService>();
                // Unlike the other screens, recovery here is started with the argument true.
                appRecoveryService.RecoverAppAsync(true);

                ViewModel.Log(this.GetType().Name + "::OnCreate : RecoverAppAsync finished");
            }

            SetContentView(Resource.Layout.rescan_screen);

            Bitmap bitmap;
            // When no bitmap is produced, the ImageView keeps whatever the layout gives it.
            if(TryGetRescanBarcodeBitmap(out bitmap))
            {
                ImageView QRView = (ImageView)FindViewById(Resource.Id.rescan_qr_code);
                QRView.SetImageBitmap(bitmap);
            }
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            outState.PutBoolean("AppIsReloaded", true);
            base.OnSaveInstanceState(outState);
        }

        /// <summary>
        /// Returns false with a null bitmap when PosRescanBarcode is null or empty. Otherwise it
        /// logs the value and returns true with the bitmap from BarcodeGenerator.getBitmap, which
        /// receives this activity as its second argument.
        /// </summary>
        private bool TryGetRescanBarcodeBitmap (out Bitmap bitmap)
        {
            var posBarcodeNumber = ViewModel.PosRescanBarcode;

            if (String.IsNullOrEmpty(ViewModel.PosRescanBarcode))
            {
                ViewModel.Log(this.GetType().Name + "::TryGetRescanBarcodeBitmap : PosRescanBarcode is null or empty");
                bitmap = null;
                return false;
            }
            
            ViewModel.Log(this.GetType().Name + "::TryGetRescanBarcodeBitmap : PosRescanBarcode = "+posBarcodeNumber);
            bitmap = BarcodeGenerator.getBitmap(posBarcodeNumber, this);
            return true;
        }

        /// <summary>
        /// Left empty so the back button neither closes this screen nor returns to the previous
        /// one.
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
