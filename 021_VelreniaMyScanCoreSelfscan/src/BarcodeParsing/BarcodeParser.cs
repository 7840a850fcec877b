/*
 * Wraps another IBarcodeParser and adjusts scans before handing them on. A scan whose barcode
 * string is "DisableKiosk", in any case, becomes a DisableKioskBarcode and never reaches the inner
 * parser. When the conversion is enabled, a 12-character barcode whose AIM string starts with
 * "]E0" is rebuilt with a "]E00" prefix before parsing. Every other scan goes to the inner parser
 * unchanged.
 */
using Velrenia.BarcodeParser;
using Velrenia.BarcodeParser.Barcodes;
using Velrenia.Barcodes.Aim;
using Velrenia.MyScan.Core.Barcodes;
using Velrenia.MyScan.Core.Logging;
using System;

namespace Velrenia.MyScan.Core.Selfscan.BarcodeParsing
{
    internal class BarcodeParser : IBarcodeParser
    {
        private readonly IBarcodeParser _barcodeParser;
        private const string _ean13_12 = "]E00";
        private const string _ean13_13 = "]E0";
        private bool _convertUPCAtoEAN13;
        /// <summary>
        /// Only barcode strings of exactly this length are converted; strings of any other length
        /// under the same AIM prefix are left alone.
        /// </summary>
        private const int _upcaLength = 12;

        public BarcodeParser(IBarcodeParser barcodeParser, bool convertUPCAtoEAN13 = false)
        {
            _barcodeParser = barcodeParser ?? throw new ArgumentNullException(nameof(barcodeParser));
            _convertUPCAtoEAN13 = convertUPCAtoEAN13;
        }

        public Barcode Parse(BarcodeData barcodeData)
        {
            Barcode barcode;
            // This check runs before any conversion, so the kiosk command is never rewritten or
            // parsed by the inner parser; only the barcode string is compared, not the AIM part.
            if (barcodeData.BarcodeString.Equals("DisableKiosk", StringComparison.OrdinalIgnoreCase))
            {
                barcode = CreateDisableKioskBarcode(barcodeData);
                LogService.Instance.Info(
                    $"Barcode parsed: AIM barcode - {barcode.AimString}; Original string - {barcode.OriginalString}; Barcode string - {barcode.BarcodeString}");
            }
            else
            {
                string barcodeString = barcodeData.BarcodeString;
                if (_convertUPCAtoEAN13 &&
                    barcodeData.AimString.StartsWith(_ean13_13) &&
                    barcodeString.Length == _upcaLength)
                {
                    // Example: "036000291452" becomes "]E00036000291452". AimBarcode then splits
                    // this whole string again, so the AIM, barcode and original strings in the new
                    // BarcodeData all come from it.
                    barcodeString = _ean13_12 + barcodeString;
                    AimBarcode aimBarcode = new AimBarcode(barcodeString);
                    barcodeData = new BarcodeData(aimBarcode.AimString, aimBarcode.BarcodeString,
                        aimBarcode.OriginalString);
                }

                barcode = _barcodeParser.Parse(barcodeData);
            }

            return barcode;
        }

        private static DisableKioskBarcode CreateDisableKioskBarcode(BarcodeData barcodeData)
        {
            return new DisableKioskBarcode(barcodeData.OriginalString, barcodeData.BarcodeString,
                barcodeData.AimString);
        }
    }
}
