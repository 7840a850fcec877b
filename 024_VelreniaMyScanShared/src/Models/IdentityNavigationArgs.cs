/*
 * Immutable navigation arguments with two flags: whether non-secure data is shown and whether a
 * hostess barcode was scanned.
 */
using MvvmCross.Navigation.EventArguments;

namespace Velrenia.MyScan.Shared.Models
{
    public class IdentityNavigationArgs
    {
        public IdentityNavigationArgs(bool showNonSecureData, bool hostessBarcodeScanned)
        {
            ShowNonSecureData = showNonSecureData;
            HostessBarcodeScanned = hostessBarcodeScanned;
        }

        public bool ShowNonSecureData { get; }

        public bool HostessBarcodeScanned { get; }
    }
}
