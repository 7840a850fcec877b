using System;
using System.Collections.Generic;
using System.Text;

namespace Selfscan.Barcodes.ExternalData.GS1
{
    public static class Gs1BarcodeParser
    {
        private const char GS = (char)0x1D; // Group Separator/FNC1

        private static bool IsGs1(AimBarcode scanData)
        {
            if (scanData.Symbology == 'e')
                return true;
            if (scanData.Symbology == 'C' && scanData.Modifier == '1')
                return true;
            return false;
        }

        internal static bool TryParse(AimBarcode scanData, out IDictionary<AIDefinition, AIValue> aiValues)
        {
            // not a GS1 barcode? no association of AIs and values
            if (!Gs1BarcodeParser.IsGs1(scanData))
            {
                aiValues = null;
                return false;
            }
            try
            {
                // and: not a valid GS1 barcode? AIs and values parsing failed
                return Gs1BarcodeParser.TryParseApplicationIdentifiers(scanData.BarcodeString, out aiValues);
            }
            catch
            {
                aiValues = null;
                return false;
            }
        }

        /// <summary>
        /// Versucht einen Barcode aus den übergebenen Anwendungs-Kennungen zu erstellen.
        /// </summary>
        /// <param name="aiValues">Übergebene Anwendungs-Kennungen.</param>
        /// <returns>True, wenn der Versuch erfolgreich war.</returns>
        public static bool TryCreate(IDictionary<string, string> aiValues, out string barcode)
        {
            List<AIValue> list = new List<AIValue>();
            foreach (var pair in aiValues)
                list.Add(new AIValue(pair.Key, pair.Value));
            return TryCreate(list, out barcode);
        }

        private static bool TryCreate(IEnumerable<AIValue> aiValues, out string barcode)
        {
            // http://www.gs1.de/fileadmin/user_upload/downloads/gs1_syntax_engine_applicationidentifier_1_29_20160824.pdf
            StringBuilder builder = new StringBuilder();
            // AIM 
            builder.Append("]e0");

            Dictionary<AIDefinition, AIValue> nextAIs = new Dictionary<AIDefinition, AIValue>();
            Dictionary<AIDefinition, AIValue> nextFncAIs = new Dictionary<AIDefinition, AIValue>();
            AIValue gtinValue = AIValue.Empty;

            foreach (AIValue value in aiValues)
            {
                AIDefinition definition;
                if (!AIDefinition.TryGetAIDefinition(value.AICode, 0, out definition))
                {
                    barcode = null;
                    return false;
                }
                else if (definition == AIDefinition.GTIN)
                    gtinValue = value;
                else if (definition.Fnc1Required)
                    nextFncAIs[definition] = value;
                else
                    nextAIs[definition] = value;
            }
            // write GTIN first if passed
            if (!string.IsNullOrEmpty(gtinValue.Value))
            {
                if (!Gs1BarcodeParser.WriteApplicationIdentifier(builder, AIDefinition.GTIN, gtinValue, false))
                {
                    barcode = null;
                    return false;
                }
            }
            // write AIs with fixed length
            foreach (var item in nextAIs)
            {
                if (!Gs1BarcodeParser.WriteApplicationIdentifier(builder, item.Key, item.Value, false))
                {
                    barcode = null;
                    return false;
                }
            }
            // write AIs with variable length and fnc, the last one without a trailing separator
            List<AIDefinition> keys = new List<AIDefinition>(nextFncAIs.Keys);
            for (int index = keys.Count - 1; index >= 0; index--)
            {
                if (!Gs1BarcodeParser.WriteApplicationIdentifier(builder, keys[index], nextFncAIs[keys[index]], index == 0))
                {
                    barcode = null;
                    return false;
                }
            }

            barcode = builder.ToString();
            return true;
        }

        private static bool WriteApplicationIdentifier(StringBuilder builder, AIDefinition definition, AIValue identifier, bool last)
        {
            builder.Append(identifier.AICode);
            string value = identifier.Value;

            // check data size
            if (value.Length > definition.MaxLength)
                return false;

            // fill in zeros at the beginning if necessary, as the AI requires a specific length
            value = value.PadLeft(definition.MinLength, '0');

            // add a FNC1 symbol if variable length is used and we are not the last appended data
            if (definition.Fnc1Required && !last)
                value += Gs1BarcodeParser.GS;

            // write out the data
            builder.Append(value);
            return true;
        }

        private static bool TryParseApplicationIdentifiers(string barcode, out IDictionary<AIDefinition, AIValue> aiValues)
        {
            aiValues = new Dictionary<AIDefinition, AIValue>();

            int index = 0;
            while (index < barcode.Length)
            {
                AIDefinition aiDefinition;
                // unknown AI?
                if (!AIDefinition.TryGetAIDefinition(barcode, index, out aiDefinition))
                    return false;

                // skip AI code
                int codeLength = aiDefinition.AICode.Length;
                // den tatsächlichen Code extrahieren
                string Code = barcode.Substring(index, codeLength);
                // und den Index weitersetzen
                index = index + codeLength;

                // find the value
                int valueLen;
                if (aiDefinition.Fnc1Required)
                {
                    // look for separator
                    int sepIndex = barcode.IndexOf(Gs1BarcodeParser.GS, index);
                    int varLen = sepIndex - index;
                    // AI with variable length, separator found?
                    if (varLen >= aiDefinition.MinLength && varLen <= aiDefinition.MaxLength)
                        valueLen = varLen; // ok, do not include separator
                    else
                        valueLen = Math.Min(barcode.Length - index, aiDefinition.MaxLength); // separator not (yet) found, fetch as much as possible. we may return early with unsuccessful match
                }
                else
                    // AI with fixed length
                    valueLen = Math.Min(barcode.Length - index, aiDefinition.MaxLength);
                string varValue = barcode.Substring(index, valueLen);

                // check Wert
                if (!aiDefinition.IsMatch(varValue))
                    return false;

                // and: skip value
                index += valueLen;
                if (aiDefinition.Fnc1Required && index < barcode.Length && barcode[index] == Gs1BarcodeParser.GS)
                    index++;

                // nachkommastellen-AI
                int decimalPlacePosition = aiDefinition.AICode.IndexOf('d');
                if (decimalPlacePosition >= 0)
                {
                    char decimalPlaceChar = Code[decimalPlacePosition];
                    if (Char.IsDigit(decimalPlaceChar))
                    {
                        // numerischer Wert? wenn ja, dann auch entsprechend nachverarbeiten
                        NumericString numeric;
                        if (NumericString.TryCreate(varValue, out numeric))
                        {
                            numeric.DecimalShiftRight(decimalPlaceChar - '0');
                            varValue = numeric.ToString();
                        }
                    }
                }

                aiValues[aiDefinition] = new AIValue(Code, varValue);
            }
            return true;
        }
    }
}
