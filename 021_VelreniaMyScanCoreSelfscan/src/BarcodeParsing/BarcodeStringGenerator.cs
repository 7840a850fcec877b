/*
 * Turns a self-scan barcode object back into a barcode string. It tries, in order, each format
 * that the self-scan parser registers for that barcode type. The first format that allows
 * generation and succeeds supplies the result. Every format that is skipped or fails is logged.
 */
using Velrenia.MyScan.Core.Logging;
using System;

namespace Velrenia.MyScan.Core.Selfscan.BarcodeParsing
{
    using Barcodes = Velrenia.Selfscan.Barcodes;

    internal class BarcodeStringGenerator : IBarcodeStringGenerator
    {
        private readonly Barcodes.IBarcodeParser _selfscanBarcodeParser;

        public BarcodeStringGenerator(Barcodes.IBarcodeParser selfscanBarcodeParser)
        {
            _selfscanBarcodeParser = selfscanBarcodeParser ?? throw new ArgumentNullException(nameof(selfscanBarcodeParser));
        }

        /// <summary>
        /// Returns null when no format succeeds, including when the parser has no formats at all
        /// for TBarcode.
        /// </summary>
        public string Generate<TBarcode>(TBarcode barcode) where TBarcode : Barcodes.Barcode, new()
        {
            string barcodeString = null;

            foreach (var barcodeFormat in _selfscanBarcodeParser.GetFormats<TBarcode>())
            {
                if (barcodeFormat.CanGenerateBarcodeString)
                {
                    if (barcodeFormat.TryGenerateBarcodeString(barcode, out string tmpBarcodeString))
                    {
                        barcodeString = tmpBarcodeString;
                        break;
                    }

                    // Reached only when the format allows generation but TryGenerateBarcodeString
                    // returned false; the loop then moves on to the next format.
                    LogInfo($"Can not generate string for barcode {barcode} using BarcodeFormat={barcodeFormat.OriginalString}");
                }
                else
                {
                    LogInfo($"BarcodeFormat={barcodeFormat.OriginalString} does not allow barcode string generation");
                }
            }

            return barcodeString;
        }

        private void LogInfo(string message)
        {
            LogService.Instance.Info($"{GetType().Name}: {message}");
        }
    }
}
