/*
 * Serves as the base for screens that accept barcode scans. The scanner service is resolved from
 * the container at construction, enabled when the view appears or resumes, and disabled once the
 * base disappearing handling has run. Subclasses supply OnBarcodeScanned. At construction, this
 * object is handed to the soft scan button service as its bind source.
 */
using Velrenia.BarcodeScanner;
using MvvmCross.Commands;
using Velrenia.MyScan.Shared.Models;
using Velrenia.MyScan.Shared.Services;
using MvvmCross;

namespace Velrenia.MyScan.Shared.ViewModels
{
    public abstract class BaseBarcodeScannerSupportViewModel : BaseDrawerLayoutViewModel, ISoftScanButtonBindSource
    {
        protected IBarcodeScannerService BarcodeScannerService { get; set; }

        public abstract void OnBarcodeScanned(object sender, BarcodeScannedEventArgs e);

        #region Bind Properties
        public string ScanInstructions { get; set; }

        public bool SoftButtonScanVisible { get; set; }

        public IMvxCommand SoftButtonScanClicked { get; set; }
        #endregion

        public BaseBarcodeScannerSupportViewModel(IUIFlowService uiFlowService, ISoftScanButtonBindService softButtonVisibility)
            : base(uiFlowService)
        {
            BarcodeScannerService = Mvx.IoCProvider.Resolve<IBarcodeScannerService>();
            softButtonVisibility.Apply(this);
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();
            BarcodeScannerService?.EnableBarcodeScanner();
        }

        /// <summary>
        /// Virtual rather than an override, so it makes no base call; an override that skips this
        /// base call leaves the scanner state unchanged on resume.
        /// </summary>
        public virtual void ViewResumed()
        {
            BarcodeScannerService?.EnableBarcodeScanner();
        }

        public override void ViewDisappearing()
        {
            base.ViewDisappearing();
            BarcodeScannerService?.DisableBarcodeScanner();
        }
    }
}
