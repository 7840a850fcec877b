/*
 * Holds barcode formats in three lists keyed by priority and tries them against scanned strings.
 * Each scan is first converted into an identifier plus external data: GS1 data yields its GTIN,
 * anything else yields the raw barcode string. The formats are then tried from High to Low
 * priority, in insertion order within each level, and the first format that parses wins.
 * Enumeration and removal go from Low to High instead.
 */
using Velrenia.Selfscan.Barcodes;
using Velrenia.Selfscan.Barcodes.ExternalData;
using System;
using System.Collections;
using System.Collections.Generic;
using Selfscan.Barcodes.ExternalData;
using Selfscan.Barcodes.ExternalData.GS1;

namespace Selfscan.Barcodes
{
    public sealed class BarcodeParser
    {
        /// <summary>
        /// All three priority lists are created in the constructor, so lookups by any
        /// BarcodePriority value never miss.
        /// </summary>
        private readonly Dictionary<BarcodePriority, List<BarcodeFormat>> formats = new Dictionary<BarcodePriority, List<BarcodeFormat>>();

        public BarcodeParser()
        {
            formats[BarcodePriority.Low] = new List<BarcodeFormat>();
            formats[BarcodePriority.Normal] = new List<BarcodeFormat>();
            formats[BarcodePriority.High] = new List<BarcodeFormat>();
        }

        public void AddFormat<BarcodeType>(string representation) where BarcodeType : Barcode, new()
        {
            BarcodeFormat<BarcodeType> format = new BarcodeFormat<BarcodeType>(representation);
            AddFormat(format);
        }

        public void AddFormat(BarcodeFormat format)
        {
            // Appends to the list for the format's own priority; adding the same format twice is
            // not prevented.
            formats[format.Priority].Add(format);
        }

        /// <summary>
        /// Removes only the first format whose original text matches ordinally, searching Low to
        /// High. It returns straight after Remove, so the list being enumerated is not touched
        /// again.
        /// </summary>
        public bool RemoveFormat(string representation)
        {
            for (int priority = (int)BarcodePriority.Low; priority <= (int)BarcodePriority.High; priority++)
            {
                foreach (BarcodeFormat barcodeFormat in formats[(BarcodePriority)priority])
                {
                    if (barcodeFormat.OriginalString.Equals(representation, StringComparison.Ordinal))
                    {
                        formats[(BarcodePriority)priority].Remove(barcodeFormat);
                        return true;
                    }
                }
            }
            return false;
        }

        public IEnumerable<BarcodeFormat> GetFormats()
        {
            for (int priority = (int)BarcodePriority.Low; priority <= (int)BarcodePriority.High; priority++)
            {
                foreach (BarcodeFormat barcodeFormat in formats[(BarcodePriority)priority])
                {
                    yield return barcodeFormat;
                }
            }
        }

        /// <summary>
        /// Matches the exact barcode type, unlike TryParse, which also accepts subclasses; the cast
        /// depends on the generic class setting BarcodeType.
        /// </summary>
        public IEnumerable<BarcodeFormat<BarcodeType>> GetFormats<BarcodeType>() where BarcodeType : Barcode, new()
        {
            for (int priority = (int)BarcodePriority.Low; priority <= (int)BarcodePriority.High; priority++)
            {
                foreach (BarcodeFormat barcodeFormat in formats[(BarcodePriority)priority])
                {
                    if (barcodeFormat.BarcodeType == typeof(BarcodeType))
                    {
                        yield return (BarcodeFormat<BarcodeType>)barcodeFormat;
                    }
                }
            }
        }

        public void RemoveFormats<BarcodeType>() where BarcodeType : Barcode, new()
        {
            for (int priority = (int)BarcodePriority.Low; priority <= (int)BarcodePriority.High; priority++)
            {
                List<BarcodeFormat> formatList = formats[(BarcodePriority)priority];
                // Walks each list backwards so RemoveAt does not shift unvisited entries.
                for (int i = formatList.Count - 1; i >= 0; i-- )
                {
                    if (formatList[i].BarcodeType == typeof(BarcodeType))
                    {
                        formatList.RemoveAt(i);
                    }
                }
            }
        }

        public bool RemoveFormat(BarcodeFormat format)
        {
            for (int priority = (int)BarcodePriority.Low; priority <= (int)BarcodePriority.High; priority++)
            {
                if (formats[(BarcodePriority)priority].Remove(format))
                {
                    return true;
                }
            }
            return false;
        }

        public bool TryParse(string barcodeString, out Barcode barcode)
        {
            // typeof(Object) is assignable from every barcode type, so every registered format is
            // tried.
            return TryParse(typeof(Object), barcodeString, out barcode);
        }

        public bool TryParse<BarcodeType>(string barcodeString, out BarcodeType barcode) where BarcodeType : Barcode, new()
        {
            Barcode plainBarcode;
            if (TryParse(typeof(BarcodeType), barcodeString, out plainBarcode))
            {
                barcode = (BarcodeType)plainBarcode;
                return true;
            }
            barcode = null;
            return false;
        }

        /// <summary>
        /// Builds the identifier and external data once per scan and shares them across every
        /// format tried. Only formats whose barcode type can be assigned to barcodeType are
        /// attempted.
        /// </summary>
        public bool TryParse(Type barcodeType, string barcodeString, out Barcode barcode)
        {
            AimBarcode aimBarcode = new AimBarcode(barcodeString);
            string identifier;
            IExternalData externalData = GetExternalData(aimBarcode, out identifier);

            for (int priority = (int)BarcodePriority.High; priority >= (int)BarcodePriority.Low; priority--)
            {
                foreach (BarcodeFormat barcodeFormat in formats[(BarcodePriority)priority])
                {
                    if (barcodeType.IsAssignableFrom(barcodeFormat.BarcodeType))
                    {
                        if (barcodeFormat.TryParse(this, identifier, externalData, aimBarcode, out barcode))
                        {
                            return true;
                        }
                    }
                }
            }

            barcode = null;
            return false;
        }

        /// <summary>
        /// A GS1 scan without a GTIN gets an empty identifier, which only a format with an empty
        /// mask can match.
        /// </summary>
        internal static IExternalData GetExternalData(AimBarcode scanData, out string identifier)
        {
            IDictionary<AIDefinition, AIValue> gs1;
            if (Gs1BarcodeParser.TryParse(scanData, out gs1))
            {
                AIValue item;
                if (gs1.TryGetValue(AIDefinition.GTIN, out item))
                {
                    identifier = item.Value;
                }
                else
                {
                    identifier = string.Empty;
                }
                return new Gs1BarcodeData(gs1);
            }
            identifier = scanData.BarcodeString;
            return new NoBarcodeData();
        }
    }
}
