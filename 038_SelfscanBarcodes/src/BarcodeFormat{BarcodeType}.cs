/*
 * Ties a barcode format to a concrete barcode class: CreateBarcode news up that class for each
 * successful parse, and BarcodeType is fixed to it in the base constructor. The static TryCreate
 * wrappers go through the reflection-based base factory and cast back, so parse errors come back
 * as false rather than exceptions. ToString returns the representation exactly as it was given.
 */
using System;
using Selfscan.Barcodes.ExternalData;

namespace Selfscan.Barcodes
{
    public sealed class BarcodeFormat<BarcodeType> : BarcodeFormat where BarcodeType : Barcode, new()
    {
        /// <summary>
        /// Creates a new barcode format.
        /// </summary>
        /// <param name="representation">Barcode representation: mask, optional fields and optional referrer, separated by '|'.</param>
        public BarcodeFormat(string representation)
            : base(typeof(BarcodeType), representation)
        {
        }

        protected override Barcode CreateBarcode()
        {
            // The new() constraint lets each successful parse get a fresh instance, which the base
            // class then fills through SetValues.
            return new BarcodeType();
        }

        public override string ToString()
        {
            return OriginalString;
        }

        public static bool TryCreate(string representation, out BarcodeFormat<BarcodeType> format)
        {
            BarcodeFormat formatType;
            if (!TryCreate(typeof(BarcodeType), representation, out formatType))
            {
                format = null;
                return false;
            }
            // The cast holds because the base factory always constructs BarcodeFormat<T> for the
            // type passed in.
            format = (BarcodeFormat<BarcodeType>)formatType;
            return true;
        }

        [Obsolete("Create a BarcodeParser and call TryParse on it instead.")]
        public bool TryParse(string originalString, out BarcodeType barcode)
        {
            Barcode parsedBarcode;
            if (!base.TryParse(originalString, out parsedBarcode))
            {
                barcode = null;
                return false;
            }
            // The cast relies on CreateBarcode having produced a BarcodeType instance.
            barcode = (BarcodeType)parsedBarcode;
            return true;
        }

        /// <summary>
        /// Use while converting code to new format!
        /// </summary>
        [Obsolete("Rewrite barcodes so compatibilityMode is no longer required.")]
        public static bool TryCreate(string representation, bool compatibilityMode, out BarcodeFormat<BarcodeType> format)
        {
            BarcodeFormat formatType;
            if (!TryCreate(typeof(BarcodeType), representation, compatibilityMode, out formatType))
            {
                format = null;
                return false;
            }
            format = (BarcodeFormat<BarcodeType>)formatType;
            return true;
        }
    }
}
