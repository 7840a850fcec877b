/*
 * Navigation parameter holding one public field that records whether a hostess barcode was
 * scanned.
 */
namespace Velrenia.MyScan.Shared.Models
{
    public class IdentifyScreenParamsModel
    {
        public bool HostessBarcodeScanned;

        public IdentifyScreenParamsModel(bool hostessBarcodeScanned)
        {
            HostessBarcodeScanned = hostessBarcodeScanned;
        }
    }
}
