/*
 * Full-screen MvvmCross dialog that runs a camera barcode scanner and reports results to its view
 * model. OnCreate resolves the scanner from the IoC container and subscribes to its events.
 * OnViewCreated keeps the inflated root so that OnResume can find the decoder view, connect to it
 * and start scanning. OnPause disconnects and OnDestroy unsubscribes, so the scanner is attached
 * only while the dialog is resumed.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Com.Renrino.Dis;
using MvvmCross.Base;
using MvvmCross.IoC;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Velrenia.BarcodeScanner;
using Velrenia.BarcodeScanner.Renrino;
using Velrenia.MyScan.Mobile.ViewModels;
using Velrenia.MyScan.Shared.ViewModels;
using System;
using MvvmCross.Droid.Support.V7.AppCompat;
using DialogFragment = Android.Support.V4.App.DialogFragment;

namespace Velrenia.MyScan.Mobile.Droid.Views
{
    [Register("MobileScannerDialogView")]
    [MvxDialogFragmentPresentation]
    public class MobileScannerDialogView : MvxAppCompatDialogFragment<MobileScannerDialogViewModel>
    {
        /// <summary>
        /// Resolved once in OnCreate and shared by every lifecycle method and event handler; its
        /// events stay subscribed until OnDestroy.
        /// </summary>
        private IRenrinoBarcodeScanner _scanner;
        private View _scannerView;
                
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetStyle(DialogFragment.StyleNormal, Android.Resource.Style.ThemeLightNoTitleBarFullscreen);

            var iocProvider = MvvmCross.Base.MvxSingleton<IMvxIoCProvider>.Instance;
            _scanner = iocProvider.Resolve<IRenrinoBarcodeScanner>();

            RegisterScannerEvents();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.mobile_scanner_dialog, container, false);
            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            _scannerView = view;
        }

        public override void OnResume()
        {
            base.OnResume();

            // Relies on OnViewCreated having stored the root view; Android calls it before
            // OnResume.
            var decoderView = _scannerView.FindViewById<DMSDetectorView>(Resource.Id.decoderView);

            try
            {
                _scanner.Connect(decoderView);
                _scanner.StartScanning();

            }
            catch (Exception e)
            {
                // A failure to connect or start is not rethrown. The exception's full text goes to
                // the ScanningError command when a view model and command exist.
                ViewModel?.ScanningError?.Execute(e.ToString());
            }
        }

        public override void OnPause()
        {
            base.OnPause();
            _scanner.Disconnect();
        }

        private void StartScanning_Click(object sender, EventArgs e)
        {
            _scanner.StartScanning();
        }

        private void RegisterScannerEvents()
        {
            _scanner.ErrorReceived += HandleBadReadResultReceived;
            _scanner.BarcodeScanned += HandleBarcodeScanned;
        }

        private void UnregisterScannerEvents()
        {
            _scanner.ErrorReceived -= HandleBadReadResultReceived;
            _scanner.BarcodeScanned -= HandleBarcodeScanned;
        }

        private void HandleBarcodeScanned(object sender, BarcodeScannedEventArgs e)
        {
            // The decoded text is forwarded first and the scanner is stopped afterwards; it is
            // started again on the next OnResume.
            ViewModel.BarcodeAvailable?.Execute(e.Barcode);

            _scanner.StopScanning();
        }

        private void HandleBadReadResultReceived(object sender, ErrorReceivedEventArgs e)
        {
            // A read error only reports its description; scanning is left running.
            ViewModel.ScanningError?.Execute(e.Description);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

            UnregisterScannerEvents();
        }
    }
}
