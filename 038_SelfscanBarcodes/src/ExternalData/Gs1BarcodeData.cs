/*
 * Resolves field values from scanned GS1 application identifiers, held as a map from each
 * identifier definition to its scanned value. TryGetFieldValue answers only sources beginning with
 * "gs1". For the source "gs1" alone it first looks a definition up by name. Otherwise it strips
 * the prefix and matches the code against every entry through IsMatch.
 */
using Velrenia.Selfscan.Barcodes.ExternalData;
using Selfscan.Barcodes.ExternalData.GS1;
using System;
using System.Collections.Generic;

namespace Selfscan.Barcodes.ExternalData
{
    /// <summary>
    /// GS1 Barcode external data support.
    /// </summary>
    internal sealed class Gs1BarcodeData : IExternalData
    {
        private readonly IDictionary<AIDefinition, AIValue> applicationIdentifiers;

        public Gs1BarcodeData(IDictionary<AIDefinition, AIValue> applicationIdentifiers)
        {
            this.applicationIdentifiers = applicationIdentifiers;
        }

        /// <summary>
        /// Lookup runs in three stages and the first hit wins: a name match when the source is
        /// "gs1", then a code match for any "gs1..." source, then an empty-string success for names
        /// starting with "GS1".
        /// </summary>
        public Boolean TryGetFieldValue(string source, string name, out string fieldValue)
        {
            if (source.Equals("gs1", StringComparison.OrdinalIgnoreCase))
            {
                foreach (var item in this.applicationIdentifiers)
                {
                    if (!String.IsNullOrEmpty(item.Key.Name) && item.Key.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
                    {
                        fieldValue = item.Value.Value;
                        return true;
                    }
                }
            }
            if (!source.StartsWith("gs1", StringComparison.OrdinalIgnoreCase))
            {
                fieldValue = null;
                return false;
            }
            // Dropping the "gs1" prefix and the surrounding parentheses turns "gs1(3103)" into
            // "3103". The source "gs1" alone gives an empty code, which matches only entries whose
            // codes are also empty.
            string sourceCode = source.Substring(3).Trim('(', ')');
            foreach (var item in this.applicationIdentifiers)
            {
                if (IsMatch(sourceCode, item.Key.AICode, item.Value.AICode))
                {
                    fieldValue = item.Value.Value;
                    return true;
                }
            }
            if (name.StartsWith("GS1", StringComparison.OrdinalIgnoreCase))
            {
                fieldValue = String.Empty;
                return true;
            }
            fieldValue = null;
            return false;
        }

        /// <summary>
        /// All three codes must have the same length. Digits in the definition code must match
        /// exactly, while at other positions the source may hold '0' or the value code's character.
        /// Example: definition "310n" with value code "3103" matches "3103" and "3100" but rejects
        /// "3102".
        /// </summary>
        private static Boolean IsMatch(String sourceCode, String aiDefinitionCode, String aiValueCode)
        {
            int length = sourceCode.Length;
            if (aiDefinitionCode.Length != length || aiValueCode.Length != length)
            {
                return false;
            }
            for (int i = 0; i < length; i++)
            {
                Char aiCodeChar = aiDefinitionCode[i];
                if (Char.IsNumber(aiCodeChar))
                {
                    if (sourceCode[i] != aiCodeChar)
                    {
                        return false;
                    }
                }
                else if (sourceCode[i] != '0' && sourceCode[i] != aiValueCode[i])
                {
                    return false;
                }
            }
            return true;
        }
    }
}
