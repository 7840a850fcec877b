/*
 * Supplies the converters for the disconnected parser. It holds a one-entry table that turns a
 * SelfscanUnknownBarcode into an UnknownBarcode. The same conversion is also exposed as the
 * fallback creator passed to the parser factory.
 */
using System;
using System.Collections.Generic;
using Velrenia.BarcodeParser.Barcodes;
using Velrenia.MyScan.Core.Barcodes;
using Velrenia.MyScan.Core.Selfscan.BarcodeParsing.Selfscan.BarcodeType;

namespace Velrenia.MyScan.Core.Selfscan.BarcodeParsing
{
    using Barcodes = Velrenia.Selfscan.Barcodes;

    internal static class DisconnectedBarcodeHandlers
    {
        private static readonly Dictionary<Type, Func<BarcodeData, Barcodes.Barcode, Barcode>>
            _createDisconnectedBarcodeHandlers = new Dictionary<Type, Func<BarcodeData, Barcodes.Barcode, Barcode>>
            {
                { typeof(SelfscanUnknownBarcode), CreateUnknownBarcode },
            };

        /// <summary>
        /// Returns the shared static instance, not a copy, so changes made by a caller affect every
        /// later parser.
        /// </summary>
        internal static
            Dictionary<Type, Func<BarcodeData, Velrenia.Selfscan.Barcodes.Barcode, Velrenia.BarcodeParser.Barcodes.Barcode>>
            GetBarcodeHandlers()
        {
            return
                _createDisconnectedBarcodeHandlers;
        }

        /// <summary>
        /// Ignores the self-scan barcode and keeps only the three strings from BarcodeData.
        /// </summary>
        internal static UnknownBarcode CreateUnknownBarcode(BarcodeData barcodeData, Barcodes.Barcode barcode)
        {
            return new UnknownBarcode(barcodeData.OriginalString, barcodeData.BarcodeString,
                barcodeData.AimString);
        }
    }
}
