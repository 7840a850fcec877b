/*
 * Base for dialog view models that close on any scan. When the view appears the scanner is
 * enabled. While events are registered, any scanned barcode sets IsInProgressWithClosing, detaches
 * the scan handler and runs CloseCommand. The flag stays true from that scan until the view
 * disappears.
 */
using Velrenia.BarcodeScanner;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.Translations;
using MvvmCross;
using MvvmCross.Commands;

namespace Velrenia.MyScan.Shared.ViewModels
{
    public abstract class BaseDialogViewModel : BaseViewModel
    {
        public bool IsInProgressWithClosing { get; set; }
        protected BaseDialogViewModel(IUIFlowService uiFlowService) : base(uiFlowService)
        {
            // Resolved in the constructor, but ViewAppeared still uses ?. when it calls the
            // service.
            BarcodeScannerService = Mvx.IoCProvider.Resolve<IBarcodeScannerService>();
        }
        public IMvxCommand CloseCommand { get; set; }
        protected IBarcodeScannerService BarcodeScannerService { get; set; }

        protected override void RegisterEvents()
        {
            base.RegisterEvents();
            CoreAppEngine.BarcodeScanner.BarcodeScanned += OnBarcodeScanned;
        }

        protected override void UnRegisterEvents()
        {
            CoreAppEngine.BarcodeScanner.BarcodeScanned -= OnBarcodeScanned;
            base.UnRegisterEvents();
        }

        public override void ViewAppeared()
        {
            BarcodeScannerService?.EnableBarcodeScanner();
            base.ViewAppeared();
        }

        public override void ViewDisappeared()
        {
            base.ViewDisappeared();
            IsInProgressWithClosing = false;
        }

        /// <summary>
        /// The handler is detached before CloseCommand runs, so a second scan during closing does
        /// not run the command again.
        /// </summary>
        public void OnBarcodeScanned(object sender, BarcodeScannedEventArgs e)
        {
            IsInProgressWithClosing = true;
            UnRegisterEvents();
            CloseCommand?.Execute();
        }
    }
}
