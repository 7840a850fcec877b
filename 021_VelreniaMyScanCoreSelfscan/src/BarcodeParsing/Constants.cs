/*
 * Holds the 'DisableKiosk' literal used by barcode parsing.
 */
namespace Velrenia.MyScan.Core.Selfscan.BarcodeParsing
{
    static class Constants
    {
        public const string DisableKioskBarcode = "DisableKiosk";
    }
}
