/*
 * Contract for a parser holding a set of barcode formats: formats are added, listed and removed by
 * object, representation string or barcode type, and TryParse turns an AIM scan or plain string
 * into a Barcode.
 */
using System;
using System.Collections.Generic;

using Velrenia.Barcodes.Aim;

namespace Velrenia.Selfscan.Barcodes
{
    public interface IBarcodeParser
    {
        void AddFormat(BarcodeFormat format);

        void AddFormat<BarcodeType>(string representation)
            where BarcodeType : Barcode, new();

        IEnumerable<BarcodeFormat> GetFormats();

        IEnumerable<BarcodeFormat<BarcodeType>> GetFormats<BarcodeType>()
            where BarcodeType : Barcode, new();

        bool RemoveFormat(BarcodeFormat format);

        bool RemoveFormat(string representation);

        void RemoveFormats<BarcodeType>()
            where BarcodeType : Barcode, new();

        bool TryParse(AimBarcode aimBarcode, out Barcode barcode);

        bool TryParse(string barcodeString, out Barcode barcode);
        
        /// <summary>
        /// These overloads also name a target barcode type, either as a Type or as a generic
        /// argument constrained to Barcode with a parameterless constructor.
        /// </summary>
        bool TryParse(Type barcodeType, AimBarcode aimBarcode, out Barcode barcode);

        bool TryParse(Type barcodeType, string barcodeString, out Barcode barcode);

        bool TryParse<BarcodeType>(AimBarcode aimBarcode, out BarcodeType barcode)
            where BarcodeType : Barcode, new();

        bool TryParse<BarcodeType>(string barcodeString, out BarcodeType barcode)
            where BarcodeType : Barcode, new();
    }
}
