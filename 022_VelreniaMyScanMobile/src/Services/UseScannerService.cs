/*
 * Runs a scan by opening the scanner dialog through MvvmCross navigation and handing back its
 * result.
 */
using Velrenia.MyScan.Mobile.ViewModels;
using MvvmCross.Navigation;
using System;
using System.Threading.Tasks;

namespace Velrenia.MyScan.Mobile.Services
{
    public class UseScannerService : IUseScannerService
    {
        readonly IMvxNavigationService _navigationService;

        public UseScannerService(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService ?? throw new ArgumentNullException(nameof(navigationService));
        }

        public Task<ScannerResult> Scan(ScannerInput input)
        {
            // The task completes with the result the dialog view model returns when it closes.
            return _navigationService.Navigate<MobileScannerDialogViewModel, ScannerInput, ScannerResult>(input);
        }
    }
}
