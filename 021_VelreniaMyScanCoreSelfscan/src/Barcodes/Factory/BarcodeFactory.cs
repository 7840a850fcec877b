/*
 * Creates MyScan barcodes from raw scanned strings. Each string is split by AimBarcode into AIM,
 * barcode and original parts, packed into BarcodeData and handed to the injected IBarcodeParser.
 * One method throws on failure, and the other reports failure through its return value.
 */
using Velrenia.BarcodeParser;
using Velrenia.BarcodeParser.Barcodes;
using Velrenia.MyScan.Core.Barcodes.Factory;
using Velrenia.MyScan.Core.Exceptions;
using Velrenia.Barcodes.Aim;
using System;

namespace Velrenia.MyScan.Core.Selfscan.Barcodes.Factory
{
    class BarcodeFactory : IBarcodeFactory
    {
        private readonly IBarcodeParser _barcodeParser;

        public BarcodeFactory(IBarcodeParser barcodeParser)
        {
            _barcodeParser = barcodeParser ?? throw new ArgumentNullException(nameof(barcodeParser));
        }

        public Barcode CreateParsedBarcode(string barcodeString)
        {
            // An empty string is rejected as well, also with ArgumentNullException.
            if(string.IsNullOrEmpty(barcodeString))
            {
                throw new ArgumentNullException(nameof(barcodeString));
            }

            Barcode barcode = null;
            try
            {
                BarcodeData barcodeData = CreateBarcodeData(barcodeString);
                barcode = _barcodeParser.Parse(barcodeData);
            }
            catch
            {
                // Any exception from splitting or parsing is replaced by a MyScanException that
                // names the string.
                throw new MyScanException($"The barcode string {barcodeString} can not be parsed");
            }

            return barcode;
        }

        public bool TryCreateParsedBarcode<T>(string barcodeString, out T barcode) where T : Barcode
        {
            barcode = null;
            if (string.IsNullOrEmpty(barcodeString))
            {
                return false;
            }

            try
            {
                // The as cast yields null when the parsed barcode is not a T, so a string that
                // parses to a barcode of another type also makes the method return false.
                barcode = _barcodeParser.Parse(CreateBarcodeData(barcodeString)) as T;
            }
            catch (Exception)
            {
                // A string that no format parses gives no barcode.
            }

            return barcode != null;
        }

        private BarcodeData CreateBarcodeData(string barcodeString)
        {
            AimBarcode aimBarcode = new AimBarcode(barcodeString);
            return new BarcodeData(aimBarcode.AimString, aimBarcode.BarcodeString, aimBarcode.OriginalString);
        }
    }
}
