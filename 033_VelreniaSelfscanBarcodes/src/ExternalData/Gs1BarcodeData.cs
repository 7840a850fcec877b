/*
 * Answers field lookups from the application identifiers of a parsed GS1 barcode. TryGetFieldValue
 * first tries a name match when the source is exactly "gs1", then treats any source starting with
 * "gs1" as carrying an AI code, such as "gs1(3103)", and compares that code against each entry
 * with IsMatch. When several entries match, the first in the dictionary's enumeration wins.
 */
using AIMetadata = Selfscan.Barcodes.ExternalData.GS1.AIDefinition;
using AIValue = Selfscan.Barcodes.ExternalData.GS1.AIValue;
using System;
using System.Collections.Generic;

namespace Velrenia.Selfscan.Barcodes.ExternalData
{
    internal sealed class Gs1BarcodeData : IExternalData
    {
        private readonly IDictionary<AIMetadata, AIValue> applicationIdentifiers;

        public Gs1BarcodeData(IDictionary<AIMetadata, AIValue> applicationIdentifiers)
        {
            this.applicationIdentifiers = applicationIdentifiers;
        }

        public bool TryGetFieldValue(string source, string name, out string fieldValue)
        {
            // Try to match by attribute name first
            if (source.Equals("gs1", StringComparison.OrdinalIgnoreCase))
            {
                // Names compare case-insensitively, and entries without a name are skipped.
                foreach (KeyValuePair<AIMetadata, AIValue> applicationIdentifier in this.applicationIdentifiers)
                {
                    if (!String.IsNullOrEmpty(applicationIdentifier.Key.Name) && applicationIdentifier.Key.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
                    {
                        fieldValue = applicationIdentifier.Value.Value;
                        return true;
                    }
                }
            }

            // Source must start with "gs1" to be applicable on a GS1 barcode
            if (!source.StartsWith("gs1", StringComparison.OrdinalIgnoreCase))
            {
                fieldValue = null;
                return false;
            }

            // Get AI code from Attribute source name
            string sourceCode = source.Substring(3).Trim('(', ')');

            // Get value corresponding to Application Identifier code
            foreach (KeyValuePair<AIMetadata, AIValue> applicationIdentifier in this.applicationIdentifiers)
            {
                // The parentheses were trimmed off, so "gs1(3103)" and "gs13103" both yield code
                // "3103"; a bare "gs1" with no name match arrives here with an empty code.
                if (IsMatch(sourceCode, applicationIdentifier.Key.AICode, applicationIdentifier.Value.AICode))
                {
                    fieldValue = applicationIdentifier.Value.Value;
                    return true;
                }
            }

            fieldValue = null;
            return false;
        }

        /// <summary>
        /// Compares a requested code with one entry position by position: all three codes must have
        /// the same length; where the definition code has a digit the request must repeat it, and
        /// elsewhere the request must equal the scanned code's character or be '0', which acts as a
        /// wildcard. With definition "310d" and scanned "3103", requests "3103" and "3100" match
        /// while "3102" does not.
        /// </summary>
        private static bool IsMatch(string sourceCode, string aiDefinitionCode, string aiValueCode)
        {
            int codeLength = sourceCode.Length;
            if (aiDefinitionCode.Length != codeLength || aiValueCode.Length != codeLength)
            {
                return false;
            }

            for (int ii = 0; ii < codeLength; ii++)
            {
                char defCodeChar = aiDefinitionCode[ii];
                if (Char.IsNumber(defCodeChar))
                {
                    if (sourceCode[ii] != defCodeChar)
                    {
                        return false;
                    }
                }
                else if (sourceCode[ii] != '0' && sourceCode[ii] != aiValueCode[ii])
                {
                    return false;
                }
            }

            return true;
        }
    }
}
