/*
 * Converts between GS1 element strings and dictionaries of application identifier values. TryParse
 * accepts only GS1 scans, then walks the data reading an AI code, its value and an optional GS
 * separator in turn, applying decimal shifts. TryCreate goes the other way: it sorts values into
 * GTIN, fixed-length and FNC1-terminated groups and writes them in that order after a symbology
 * prefix, so variable-length fields come last.
 */
using AIMetadata = Selfscan.Barcodes.ExternalData.GS1.AIDefinition;
using AIValue = Selfscan.Barcodes.ExternalData.GS1.AIValue;
using NumericString = Selfscan.Barcodes.NumericString;
using System;
using System.Collections.Generic;
using System.Text;
using Velrenia.Barcodes.Aim;

namespace Velrenia.Selfscan.Barcodes.ExternalData
{
    public static class Gs1BarcodeParser
    {
        /// <summary>
        /// Group separator character that ends a variable-length field in the data string.
        /// </summary>
        private const char GS = '\u001D';

        /// <summary>
        /// Counts as GS1 when the symbology is GS1 itself or Code 128 with modifier '1'.
        /// </summary>
        private static bool IsGs1(AimBarcode scanData)
        {
            return scanData.Symbology == AimSymbology.GS1 ||
                (scanData.Symbology == AimSymbology.Code128 && scanData.Modifier == '1');
        }

        internal static bool TryParse(AimBarcode aimBarcode, out IDictionary<AIMetadata, AIValue> aiValues)
        {
            if (!IsGs1(aimBarcode))
            {
                aiValues = null;
                return false;
            }

            // An exception while parsing becomes false with null output, but a false from the walk
            // itself passes out its partial dictionary, so callers must check the return value.
            try
            {
               return TryParseApplicationIdentifiers(aimBarcode.BarcodeString, out aiValues);
            }
            catch
            {
                aiValues = null;
                return false;
            }

        }

        public static bool TryCreate(IDictionary<string, string> aiValues, out string barcode)
        {
            List<AIValue> converted = new List<AIValue>();
            foreach (KeyValuePair<string, string> aiValue in aiValues)
            {
                converted.Add(new AIValue(aiValue.Key, aiValue.Value));
            }

            return TryCreate(converted, out barcode);
        }

        private static bool TryCreate(IEnumerable<AIValue> aiValues, out string barcode)
        {
            // Prepend with symbology identifier as defined by ISO 15417:2009 Annex F
            StringBuilder builder = new StringBuilder();
            builder.Append("]e0");

            // Loop over application identifiers in no particular order to add fixed-length AIs first (ie. before any FNC1 character)
            Dictionary<AIMetadata, AIValue> fixedLength = new Dictionary<AIMetadata, AIValue>();
            Dictionary<AIMetadata, AIValue> requireFnc1 = new Dictionary<AIMetadata, AIValue>();

            // Only one GTIN is kept, the last one enumerated; likewise a second value for the same
            // definition in either group replaces the first.
            AIValue gtinValue = AIValue.Empty;
            foreach (AIValue aiValue in aiValues)
            {
                AIMetadata metadata;
                // An AI code without a known definition fails the whole creation.
                if (!AIMetadata.TryGetAIDefinition(aiValue.AICode, 0, out metadata))
                {
                    barcode = null;
                    return false;
                }

                if (ReferenceEquals(metadata, AIMetadata.GTIN))
                {
                    gtinValue = aiValue;
                }
                else if (metadata.Fnc1Required)
                {
                    requireFnc1[metadata] = aiValue;
                }
                else
                {
                    fixedLength[metadata] = aiValue;
                }
            }

            // Verify and write non-empty GTIN
            if (!string.IsNullOrEmpty(gtinValue.Value) && !WriteApplicationIdentifier(builder, AIMetadata.GTIN, gtinValue, false))
            {
                barcode = null;
                return false;
            }

            // Verify and write fixed-length application identifiers
            foreach (KeyValuePair<AIMetadata, AIValue> aiValue in fixedLength)
            {
                if (!WriteApplicationIdentifier(builder, aiValue.Key, aiValue.Value, false))
                {
                    barcode = null;
                    return false;
                }
            }

            List<AIMetadata> keys = new List<AIMetadata>(requireFnc1.Keys);
            // FNC1 fields are written in reverse key order, and the one at index 0, written last,
            // gets no trailing separator since nothing follows it.
            for (int ii = keys.Count - 1; ii >= 0; ii--)
            {
                if (!WriteApplicationIdentifier(builder, keys[ii], requireFnc1[keys[ii]], ii == 0))
                {
                    barcode = null;
                    return false;
                }
            }

            barcode = builder.ToString();
            return true;
        }

        private static bool WriteApplicationIdentifier(StringBuilder builder, AIMetadata metadata, AIValue identifier, bool last)
        {
            // The code is appended before the length check, so a failed call leaves partial text
            // in the builder; callers discard it by returning false.
            builder.Append(identifier.AICode);

            string output = identifier.Value;
            // A value longer than MaxLength fails; shorter ones are left-padded to MinLength, so
            // "123" with MinLength 6 becomes "000123".
            if (output.Length > metadata.MaxLength)
            {
                return false;
            }

            // Pad with zero's if needed
            output = output.PadLeft(metadata.MinLength, '0');

            // Append FNC1 if needed
            if (metadata.Fnc1Required && !last)
            {
                output += GS;
            }

            builder.Append(output);
            return true;
        }

        private static bool TryParseApplicationIdentifiers(string barcode, out IDictionary<AIMetadata, AIValue> aiValues)
        {
            // An empty barcode string yields true with an empty dictionary.
            aiValues = new Dictionary<AIMetadata, AIValue>();

            int ptr = 0;
            while (ptr < barcode.Length)
            {
                AIMetadata applicationIdentifier;
                // TryGetAIDefinition identifies the AI starting at ptr, and the length of its
                // definition code sets how many characters the scanned code takes.
                if (!AIMetadata.TryGetAIDefinition(barcode, ptr, out applicationIdentifier))
                {
                    return false;
                }

                int aiLength = applicationIdentifier.AICode.Length;
                string aiCode = barcode.Substring(ptr, aiLength);
                ptr += aiLength;

                int identifierLength;
                if (applicationIdentifier.Fnc1Required)
                {
                    // A separator ends the field only if its distance from ptr lies within the
                    // definition's length range; otherwise, including when IndexOf finds none and
                    // returns -1, the field takes up to MaxLength of what remains. With MinLength
                    // 1 and MaxLength 20, "ABC" then GS gives length 3.
                    int nextGS = barcode.IndexOf(GS, ptr);
                    int relativeGS = nextGS - ptr;
                    if (relativeGS >= applicationIdentifier.MinLength && relativeGS <= applicationIdentifier.MaxLength)
                    {
                        identifierLength = relativeGS;
                    }
                    else
                    {
                        identifierLength = Math.Min(barcode.Length - ptr, applicationIdentifier.MaxLength);
                    }
                }
                else
                {
                    // Fixed fields take MaxLength characters, or fewer at the end of the data.
                    identifierLength = Math.Min(barcode.Length - ptr, applicationIdentifier.MaxLength);
                }

                string identifierValue = barcode.Substring(ptr, identifierLength);
                if (!applicationIdentifier.IsMatch(identifierValue))
                {
                    return false;
                }

                ptr += identifierLength;
                // One separator after the value is consumed so the next AI code starts at ptr.
                if (ptr < barcode.Length && barcode[ptr] == GS)
                {
                    ptr++;
                }

                // Apply decimal shift when 'd' is present
                int decimalShift = applicationIdentifier.AICode.IndexOf('d');
                // A 'd' in the definition code marks where the scanned code holds the shift digit:
                // scanned "3102" against definition "310d" shifts the value right by 2 places;
                // values NumericString cannot read stay as scanned.
                if (decimalShift >= 0)
                {
                    char decimalShiftChar = aiCode[decimalShift];
                    if (Char.IsDigit(decimalShiftChar))
                    {
                        NumericString numericalValue;
                        if (NumericString.TryCreate(identifierValue, out numericalValue))
                        {
                            numericalValue.DecimalShiftRight(decimalShiftChar - '0');
                            identifierValue = numericalValue.ToString();
                        }
                    }
                }

                // A repeated AI with the same definition overwrites the earlier value.
                aiValues[applicationIdentifier] = new AIValue(aiCode, identifierValue);
            }

            return true;
        }
    }
}
