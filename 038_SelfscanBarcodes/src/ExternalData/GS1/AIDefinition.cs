/*
 * Holds a static table of application identifier definitions and answers two questions: which
 * definition starts at a given position of a scanned string, and whether a value fits that
 * definition. The static constructor builds every entry once and registers each under its code
 * with a trailing placeholder letter such as 'd' or 'n' dropped, so a four-character code like
 * "3102" is found through the three-character key "310". TryGetAIDefinition returns the matching
 * definition, whose AICode length tells the caller how many characters to skip. IsMatch then
 * checks the value's length range and character set, and Gs1BarcodeParser uses both to split scan
 * data and to build barcodes.
 */
using Velrenia.Selfscan.Barcodes.ExternalData;
using System;
using System.Collections.Generic;

namespace Selfscan.Barcodes.ExternalData.GS1
{
    sealed class AIDefinition
    {
        /// <summary>
        /// Created in the static constructor before the table and then registered in it, so GTIN
        /// and the table entry for "01" are the same object.
        /// </summary>
        private static AIDefinition gtin;

        /// <summary>
        /// Allowed characters for AICharset.Numeric: the ten digits only.
        /// </summary>
        private const string GS1CharSet10 = "0123456789";
        /// <summary>
        /// Used by IsMatch for AICharset.Charset82 and for any charset value not handled explicitly
        /// in the switch.
        /// </summary>
        private const string GS1CharSet82 = "!\"%&'()*+,-./0123456789:;<=>?ABCDEFGHIJKLMNOPQRSTUVWXYZ_abcdefghijklmnopqrstuvwxyz";
        /// <summary>
        /// Used for AICharset.Charset39: digits, upper-case letters, and the characters '#', '-'
        /// and '/'.
        /// </summary>
        private const string GS1CharSet39 = "#-/0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";

        /// <summary>
        /// Maps lookup keys to definitions with ordinal comparison. Keys are the AI codes without a
        /// trailing non-digit placeholder, so every key is 2 to 4 characters long, matching the
        /// lengths TryGetAIDefinition tries.
        /// </summary>
        private static readonly Dictionary<string, AIDefinition> identifiers; // too long for enum, as there are more ai entries possible

        public static AIDefinition GTIN
        {
            get
            {
                return AIDefinition.gtin;
            }
        }

        /// <summary>
        /// Fixed-length numeric definition that needs no separator, e.g. ("11", 6) accepts exactly
        /// six digits.
        /// </summary>
        public AIDefinition(string aiCode, int length)
            : this(aiCode, null, length, length, AICharset.Numeric, false)
        { }

        /// <summary>
        /// Numeric definition that requires a separator exactly when the bounds differ, e.g.
        /// ("7007", 6, 12) requires one.
        /// </summary>
        public AIDefinition(string aiCode, int minLength, int maxLength)
            : this(aiCode, null, minLength, maxLength, AICharset.Numeric, minLength != maxLength)
        { }

        /// <summary>
        /// As above but with a chosen charset; ("10", 0, 20, Charset82) is variable and therefore
        /// requires a separator.
        /// </summary>
        public AIDefinition(string aiCode, int minLength, int maxLength, AICharset charset)
            : this(aiCode, null, minLength, maxLength, charset, minLength != maxLength)
        { }

        public AIDefinition(string aiCode, string name, int minLength, int maxLength, AICharset charset)
            : this(aiCode, name, minLength, maxLength, charset, minLength != maxLength)
        { }

        /// <summary>
        /// Only this constructor takes Fnc1Required explicitly, which lets fixed-length entries
        /// such as ("402", 17, 17) still require a separator.
        /// </summary>
        public AIDefinition(string aiCode, string name, int minLength, int maxLength, AICharset charset, bool fnc1Required)
        {
            this.AICode = aiCode;
            this.Name = name;
            this.MinLength = minLength;
            this.MaxLength = maxLength;
            this.Charset = charset;
            this.Fnc1Required = fnc1Required;
        }

        public string Name { get; private set; }
        /// <summary>
        /// Lower bound checked by IsMatch; Gs1BarcodeParser also left-pads values with '0' to this
        /// length when building a barcode.
        /// </summary>
        public int MinLength { get; private set; }
        /// <summary>
        /// Upper bound checked by IsMatch; building a barcode fails when a value is longer than
        /// this.
        /// </summary>
        public int MaxLength { get; private set; }
        /// <summary>
        /// The registered code, possibly ending in a placeholder letter; its full length, e.g. 4
        /// for "310d", is the number of characters a parser skips after a match.
        /// </summary>
        public string AICode { get; private set; }
        public AICharset Charset { get; private set; }
        /// <summary>
        /// Gibt an, ob auf diese Anwendungs-Kennung ein FNC1-Zeichen folgen muss. Dieses Zeichen dient auch als Trennzeichen. 
        /// </summary>
        public bool Fnc1Required { get; private set; }

        /// <summary>
        /// Checks the length bounds first, then that every character is in the charset; an empty
        /// string passes when MinLength is 0. Example for "310d": "001250" passes, "12a450" fails
        /// at 'a', and "12345" fails on length.
        /// </summary>
        public bool IsMatch(string data)
        {
            // Null never matches, so callers need no separate null check.
            if (data == null)
                return false;

            if (data.Length < this.MinLength)
                return false;
            if (data.Length > this.MaxLength)
                return false;

            string charset;
            switch (Charset)
            {
                case AICharset.Numeric:
                    charset = GS1CharSet10;
                    break;

                case AICharset.Charset39:
                    charset = GS1CharSet39;
                    break;

                default:
                    charset = GS1CharSet82;
                    break;
            }

            // Each character is searched for in the charset string; the first character not found
            // rejects the whole value.
            foreach (char c in data)
            {
                if (charset.IndexOf(c) < 0)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Builds the table once, before the class is first used. The identifiers dictionary must
        /// be created before the first AddAIDefinition call, because that call writes into it.
        /// </summary>
        static AIDefinition()
        {
            // Application Identifiers ordered by AI number
            // http://www.gs1.de/fileadmin/user_upload/downloads/gs1_syntax_engine_applicationidentifier_1_29_20160824.pdf

            AIDefinition.gtin = new AIDefinition("01", 14);

            AIDefinition.identifiers = new Dictionary<string, AIDefinition>(StringComparer.Ordinal); // string is faster than enum
            // The two-argument constructor makes a fixed, numeric, separator-free entry: "00"
            // accepts exactly 18 digits.
            AIDefinition.AddAIDefinition(new AIDefinition("00", 18));
            // Registers the GTIN object under "01". AIDefinition does not override Equals, so
            // callers that compare a looked-up definition with GTIN rely on this being the same
            // instance.
            AIDefinition.AddAIDefinition(AIDefinition.GTIN);
            AIDefinition.AddAIDefinition(new AIDefinition("02", 14));
            // The differing bounds make this entry variable and separator-terminated; the minimum
            // of 0 lets an empty value pass IsMatch.
            AIDefinition.AddAIDefinition(new AIDefinition("10", 0, 20, AICharset.Charset82));
            AIDefinition.AddAIDefinition(new AIDefinition("11", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("12", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("13", 6));
            // "15" and "17" carry the same Name, so two codes map to one name.
            AIDefinition.AddAIDefinition(new AIDefinition("15", "ExpirationDate", 6, 6, AICharset.Numeric));
            AIDefinition.AddAIDefinition(new AIDefinition("16", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("17", "ExpirationDate", 6, 6, AICharset.Numeric));
            AIDefinition.AddAIDefinition(new AIDefinition("20", 2));
            AIDefinition.AddAIDefinition(new AIDefinition("21", 0, 20, AICharset.Charset82));
            // For three-digit codes, lookup tries "24" first, finds no such key, then matches
            // "240" on the second attempt.
            AIDefinition.AddAIDefinition(new AIDefinition("240", 0, 30, AICharset.Charset82));
            AIDefinition.AddAIDefinition(new AIDefinition("241", 0, 30, AICharset.Charset82));
            AIDefinition.AddAIDefinition(new AIDefinition("242", 0, 6));
            AIDefinition.AddAIDefinition(new AIDefinition("243", 0, 20, AICharset.Charset82));
            AIDefinition.AddAIDefinition(new AIDefinition("250", 0, 30, AICharset.Charset82));
            AIDefinition.AddAIDefinition(new AIDefinition("251", 0, 30, AICharset.Charset82));
            // A non-zero minimum: IsMatch rejects values shorter than 13 characters here.
            AIDefinition.AddAIDefinition(new AIDefinition("253", 13, 30, AICharset.Charset82));
            AIDefinition.AddAIDefinition(new AIDefinition("254", 0, 20, AICharset.Charset82));
            AIDefinition.AddAIDefinition(new AIDefinition("255", 13, 25, AICharset.Numeric));
            // A two-character code with a variable length of 0 to 8, so a separator follows its
            // value unless it is written last.
            AIDefinition.AddAIDefinition(new AIDefinition("30", "InnerQuantity", 0, 8, AICharset.Numeric));
            // The trailing 'd' is dropped from the key, so "310" is stored and scan data "3102..."
            // matches at three characters. The AICode length of 4 then makes the parser skip the
            // fourth character too. The value is fixed at six digits.
            AIDefinition.AddAIDefinition(new AIDefinition("310d", "Weight", 6, 6, AICharset.Numeric));
            AIDefinition.AddAIDefinition(new AIDefinition("311d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("312d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("313d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("314d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("315d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("316d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("320d", "Weight", 6, 6, AICharset.Numeric));
            AIDefinition.AddAIDefinition(new AIDefinition("321d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("322d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("323d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("324d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("325d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("326d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("327d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("328d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("329d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("330d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("331d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("332d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("333d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("334d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("335d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("336d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("337d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("340d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("341d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("342d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("343d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("344d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("345d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("346d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("347d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("348d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("349d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("350d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("351d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("352d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("353d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("354d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("355d", 6));
            // Named "Weight" like "310d" and "320d"; the other entries between them are unnamed.
            AIDefinition.AddAIDefinition(new AIDefinition("356d", "Weight", 6, 6, AICharset.Numeric));
            AIDefinition.AddAIDefinition(new AIDefinition("357d", "Weight", 6, 6, AICharset.Numeric));
            AIDefinition.AddAIDefinition(new AIDefinition("360d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("361d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("362d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("363d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("364d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("365d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("366d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("367d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("368d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("369d", 6));
            AIDefinition.AddAIDefinition(new AIDefinition("37", "InnerQuantity", 0, 8, AICharset.Numeric));
            // Variable-length numeric entry named "Price" with bounds 0 to 15, so it needs a
            // separator.
            AIDefinition.AddAIDefinition(new AIDefinition("390d", "Price", 0, 15, AICharset.Numeric));
            AIDefinition.AddAIDefinition(new AIDefinition("391d", 3, 18));
            AIDefinition.AddAIDefinition(new AIDefinition("392d", "Price", 0, 15, AICharset.Numeric));
            AIDefinition.AddAIDefinition(new AIDefinition("393d", 3, 18));
            // Fixed at length 4, but Fnc1Required is set explicitly through the six-argument
            // constructor; the shorter constructors would leave it false.
            AIDefinition.AddAIDefinition(new AIDefinition("394d", null, 4, 4, AICharset.Numeric, true));
            AIDefinition.AddAIDefinition(new AIDefinition("400", 0, 30, AICharset.Charset82));
            AIDefinition.AddAIDefinition(new AIDefinition("401", 0, 30, AICharset.Charset82));
            AIDefinition.AddAIDefinition(new AIDefinition("402", null, 17, 17, AICharset.Numeric, true));
            AIDefinition.AddAIDefinition(new AIDefinition("403", 0, 30, AICharset.Charset82));
            AIDefinition.AddAIDefinition(new AIDefinition("410", 13));
            AIDefinition.AddAIDefinition(new AIDefinition("411", 13));
            AIDefinition.AddAIDefinition(new AIDefinition("412", 13));
            AIDefinition.AddAIDefinition(new AIDefinition("413", 13));
            AIDefinition.AddAIDefinition(new AIDefinition("414", 13));
            AIDefinition.AddAIDefinition(new AIDefinition("415", 13));
            AIDefinition.AddAIDefinition(new AIDefinition("420", 0, 20, AICharset.Charset82));
            AIDefinition.AddAIDefinition(new AIDefinition("421", 3, 12, AICharset.Charset82));
            AIDefinition.AddAIDefinition(new AIDefinition("422", null, 3, 3, AICharset.Numeric, true));
            AIDefinition.AddAIDefinition(new AIDefinition("423", 3, 15, AICharset.Numeric));
            AIDefinition.AddAIDefinition(new AIDefinition("424", null, 3, 3, AICharset.Numeric, true));
            AIDefinition.AddAIDefinition(new AIDefinition("425", null, 3, 3, AICharset.Numeric, true));
            AIDefinition.AddAIDefinition(new AIDefinition("426", null, 3, 3, AICharset.Numeric, true));
            AIDefinition.AddAIDefinition(new AIDefinition("427", 0, 3, AICharset.Charset82));
            AIDefinition.AddAIDefinition(new AIDefinition("7001", null, 13, 13, AICharset.Numeric, true));
            AIDefinition.AddAIDefinition(new AIDefinition("7002", 0, 30, AICharset.Charset82));
            AIDefinition.AddAIDefinition(new AIDefinition("7003", null, 10, 10, AICharset.Numeric, true));
            AIDefinition.AddAIDefinition(new AIDefinition("7004", 0, 4));
            AIDefinition.AddAIDefinition(new AIDefinition("7005", 0, 12, AICharset.Charset82));
            AIDefinition.AddAIDefinition(new AIDefinition("7006", null, 6, 6, AICharset.Numeric, true));
            AIDefinition.AddAIDefinition(new AIDefinition("7007", 6, 12));
            AIDefinition.AddAIDefinition(new AIDefinition("7008", 0, 3, AICharset.Charset82));
            AIDefinition.AddAIDefinition(new AIDefinition("7009", 0, 10, AICharset.Charset82));
            AIDefinition.AddAIDefinition(new AIDefinition("7010", 0, 2, AICharset.Charset82));
            // The placeholder here is 'n', also a non-digit, so this entry is stored under "703"
            // just like the 'd' entries.
            AIDefinition.AddAIDefinition(new AIDefinition("703n", 3, 30, AICharset.Charset82));
            AIDefinition.AddAIDefinition(new AIDefinition("710", 0, 20, AICharset.Charset82));
            AIDefinition.AddAIDefinition(new AIDefinition("711", 0, 20, AICharset.Charset82));
            AIDefinition.AddAIDefinition(new AIDefinition("712", 0, 20, AICharset.Charset82));
            AIDefinition.AddAIDefinition(new AIDefinition("713", 0, 20, AICharset.Charset82));
            AIDefinition.AddAIDefinition(new AIDefinition("8001", null, 14, 14, AICharset.Numeric, true));
            AIDefinition.AddAIDefinition(new AIDefinition("8002", 0, 20, AICharset.Charset82));
            AIDefinition.AddAIDefinition(new AIDefinition("8003", 14, 30, AICharset.Charset82));
            AIDefinition.AddAIDefinition(new AIDefinition("8004", 0, 30, AICharset.Charset82));
            AIDefinition.AddAIDefinition(new AIDefinition("8005", null, 6, 6, AICharset.Numeric, true));
            AIDefinition.AddAIDefinition(new AIDefinition("8006", null, 18, 18, AICharset.Numeric, true));
            AIDefinition.AddAIDefinition(new AIDefinition("8007", 0, 34, AICharset.Charset82));
            AIDefinition.AddAIDefinition(new AIDefinition("8008", 8, 12, AICharset.Numeric));
            // The only entry using Charset39, so IsMatch checks its values against GS1CharSet39.
            AIDefinition.AddAIDefinition(new AIDefinition("8010", 0, 30, AICharset.Charset39));
            AIDefinition.AddAIDefinition(new AIDefinition("8011", 0, 12, AICharset.Numeric));
            AIDefinition.AddAIDefinition(new AIDefinition("8012", 0, 20, AICharset.Charset82));
            AIDefinition.AddAIDefinition(new AIDefinition("8017", null, 18, 18, AICharset.Numeric, true));
            AIDefinition.AddAIDefinition(new AIDefinition("8018", null, 18, 18, AICharset.Numeric, true));
            AIDefinition.AddAIDefinition(new AIDefinition("8019", 0, 10));
            AIDefinition.AddAIDefinition(new AIDefinition("8020", 0, 25, AICharset.Charset82));
            AIDefinition.AddAIDefinition(new AIDefinition("8110", 0, 70, AICharset.Charset82));
            AIDefinition.AddAIDefinition(new AIDefinition("8111", null, 4, 4, AICharset.Numeric, true));
            AIDefinition.AddAIDefinition(new AIDefinition("8200", 0, 70, AICharset.Charset82));
            // Registers "90" through "99", each variable from 0 to 30 characters taken from the
            // 82-character set.
            for (int i = 0; i <= 9; i++)
                AIDefinition.AddAIDefinition(new AIDefinition("9" + i, 0, 30, AICharset.Charset82));
        }

        /// <summary>
        /// Derives the key by dropping a trailing non-digit; a later definition with the same key
        /// would replace the earlier one. AICode must be non-empty, or the index keyLength - 1 is
        /// out of range.
        /// </summary>
        private static void AddAIDefinition(AIDefinition definition)
        {
            int keyLength = definition.AICode.Length;
            string key;
            if (Char.IsNumber(definition.AICode[keyLength - 1]))
                key = definition.AICode;
            else
                key = definition.AICode.Substring(0, keyLength - 1); // remove decimal point shifting position
            AIDefinition.identifiers[key] = definition;
        }

        /// <summary>
        /// Looks up the definition whose key starts at index, trying 2, 3 and then 4 characters, so
        /// the shortest registered key wins. Example: for "3102001250" at index 0, "31" misses and
        /// "310" returns the "310d" definition.
        /// </summary>
        public static bool TryGetAIDefinition(string barcode, int index, out AIDefinition aiDefinition)
        {
            // try to find the AI definiton
            for (int codeLength = 2; codeLength <= 4; codeLength++) // AI codes are between 2 and 4 characters long
            {
                // If too few characters remain for this length, no longer key can fit either, so
                // the search stops. For example, "24" at index 0 fails right after the
                // two-character miss.
                if (barcode.Length < index + codeLength)
                {
                    aiDefinition = null;
                    return false;
                }

                if (AIDefinition.identifiers.TryGetValue(barcode.Substring(index, codeLength), out aiDefinition))
                    return true;
            }
            aiDefinition = null;
            return false;
        }
    }
}
