/*
 * Abstract base for a scanned barcode: it holds the AIM, barcode and original strings plus a map
 * from attribute key to a list of values. Both constructors reject null or whitespace-only strings
 * and a null map. The three-argument form supplies an empty map.
 */
using System;
using System.Collections.Generic;

namespace Velrenia.BarcodeParser.Barcodes
{
    public abstract class Barcode
    {
        public string AimString { get; }
        public string BarcodeString { get; }
        public string OriginalString { get; }
        public IReadOnlyDictionary<string, IReadOnlyList<string>> Attributes { get; }

        /// <summary>
        /// Every instance built through this overload shares one static empty dictionary.
        /// </summary>
        public Barcode(string originalString, string barcodeString, string aimString) :
            this(originalString, barcodeString, aimString, _emptyAttributes)
        {
        }

        public Barcode(string originalString, string barcodeString, string aimString,
            IReadOnlyDictionary<string, IReadOnlyList<string>> attributes)
        {
            // Arguments are checked in parameter order, so when several are bad the exception
            // names the first one. A whitespace-only value such as " " throws
            // ArgumentNullException here, not ArgumentException.
            OriginalString = string.IsNullOrWhiteSpace(originalString)  ? throw new ArgumentNullException(nameof(originalString))    : originalString;
            if (originalString.Length == 0) throw new ArgumentException(nameof(originalString));
            BarcodeString  = string.IsNullOrWhiteSpace(barcodeString)   ? throw new ArgumentNullException(nameof(barcodeString))     : barcodeString;
            if (barcodeString.Length == 0)  throw new ArgumentException(nameof(barcodeString));
            AimString      = string.IsNullOrWhiteSpace(aimString)       ? throw new ArgumentNullException(nameof(aimString))         : aimString;
            if (aimString.Length == 0)      throw new ArgumentException(nameof(aimString));
            Attributes     = attributes                                 ?? throw new ArgumentNullException(nameof(attributes));
        }

        private static IReadOnlyDictionary<string, IReadOnlyList<string>> _emptyAttributes =
            new Dictionary<string, IReadOnlyList<string>>();
    }
}
