/*
 * Converts barcode digit strings among EAN-13, UPC-A and UPC-E. Each Try method checks the length
 * and leading digit, and returns false with a null output when they don't fit. Otherwise it
 * rearranges the characters and copies the final one through as the check digit. Other characters
 * aren't tested for being digits. Conversion between EAN-13 and UPC-A only adds or drops a leading
 * '0'. Expanding and compressing UPC-E are inverse rearrangements, keyed by one marker digit.
 */
using System;
using System.Text;


namespace Selfscan.Barcodes
{
    public static class BarcodeConverter
    {
        public static bool TryConvertEAN13toUPCA(string ean13, out string upca)
        {
            // Only EAN-13 codes starting with '0' have a UPC-A form; e.g. "0012345678905" becomes
            // "012345678905".
            if (ean13 == null || ean13.Length != 13 || ean13[0] != '0')
            {
                upca = null;
                return false;
            }

            upca = ean13.Substring(1);
            return true;
        }

        public static bool TryConvertUPCAtoEAN13(string upca, out string ean13)
        {
            if (upca == null || upca.Length != 12)
            {
                ean13 = null;
                return false;
            }

            ean13 = "0" + upca;
            return true;
        }

        public static bool TryConvertUPCEtoUPCA(string upce, out string upca)
        {
            if (upce == null || upce.Length != 8)
            {
                upca = null;
                return false;
            }

            var firstChar = upce[0];
            // Number systems '0' and '1' are the only ones accepted, matching
            // TryConvertUPCAtoUPCE.
            if (firstChar != '0' && firstChar != '1')
            {
                upca = null;
                return false;
            }

            var sb = new StringBuilder(8);
            sb.Append(firstChar);

            // The sixth data digit decides where the zeros are inserted; e.g. "01234505" (digit
            // '0') becomes "0"+"12"+"00000"+"345"+"5" = "012000003455".
            var cd = upce[6];
            switch (cd)
            {
                case '0':
                    sb.Append(upce, 1, 2);
                    sb.Append('0', 5);
                    sb.Append(upce, 3, 3);
                    break;
                case '1':
                case '2':
                    sb.Append(upce, 1, 2);
                    sb.Append(cd);
                    sb.Append('0', 4);
                    sb.Append(upce, 3, 3);
                    break;
                case '3':
                    sb.Append(upce, 1, 3);
                    sb.Append('0', 5);
                    sb.Append(upce, 4, 2);
                    break;
                // E.g. "01234548" becomes "012340000058".
                case '4':
                    sb.Append(upce, 1, 4);
                    sb.Append('0', 5);
                    sb.Append(upce[5]);
                    break;
                // Here the marker digit itself is kept just before the check digit; e.g.
                // "01234567" becomes "012345000067".
                case '5':
                case '6':
                case '7':
                case '8':
                case '9':
                    sb.Append(upce, 1, 5);
                    sb.Append('0', 4);
                    sb.Append(cd);
                    break;
                default:
                    upca = null;
                    return false;
            }

            sb.Append(upce[7]);

            upca = sb.ToString();
            return true;
        }

        public static bool TryConvertUPCAtoUPCE(string upca, out string upce)
        {
            if (upca == null || upca.Length != 12)
            {
                upce = null;
                return false;
            }

            var firstChar = upca[0];
            if (firstChar != '0' && firstChar != '1')
            {
                upce = null;
                return false;
            }

            var sb = new StringBuilder(12);

            // main drops trailing zeros from the manufacturer digits, and add drops leading zeros
            // from the product digits. An all-zero group becomes "0", so add[0] never indexes an
            // empty string. The length of main picks the UPC-E pattern.
            var main = TrimEndUnlessEmpty(upca.Substring(1, 5));
            var add = TrimStartUnlessEmpty(upca.Substring(6, 5));
            var last = upca[11];

            if (main.Length == 5)
            {
                // Five manufacturer digits leave room for one product digit, which must be 5–9 to
                // stay clear of markers 0–4; e.g. "012345000067" gives "01234567".
                if (add.Length > 1)
                {
                    upce = null;
                    return false;
                }
                var addChar = add[0];
                if (addChar < '5')
                {
                    upce = null;
                    return false;
                }

                sb.Append(firstChar);
                sb.Append(main);
                sb.Append(addChar);
                sb.Append(last);
            }
            else if (main.Length == 4)
            {
                // Four manufacturer digits take one product digit and marker '4'; e.g.
                // "012340000058" gives "01234548".
                if (add.Length > 1)
                {
                    upce = null;
                    return false;
                }
                sb.Append(firstChar);
                sb.Append(main);
                sb.Append(add);
                sb.Append('4');
                sb.Append(last);
            }
            else if (main.Length == 3)
            {
                // MMX and MMY
                var mainLast = main[2];
                // A trimmed group ending in 1 or 2 keeps that digit as the marker and allows three
                // product digits; e.g. "012100003455" gives "01234515".
                if (mainLast == '1' || mainLast == '2')
                {
                    if (add.Length > 3)
                    {
                        upce = null;
                        return false;
                    }
                    sb.Append(firstChar);
                    sb.Append(main, 0, 2);
                    AddWithLeadingZeroes(sb, add, 3);
                    sb.Append(mainLast);
                    sb.Append(last);
                }
                else
                {
                    // Other three-digit groups use marker '3' and allow at most two product
                    // digits.
                    if (add.Length > 2)
                    {
                        upce = null;
                        return false;
                    }
                    sb.Append(firstChar);
                    sb.Append(main);
                    AddWithLeadingZeroes(sb, add, 2);
                    sb.Append('3');
                    sb.Append(last);
                }
            }
            else
            {
                // One or two manufacturer digits are padded to two and take marker '0'; an
                // all-zero group, held as "0", is padded the same way. E.g. "012000003455" gives
                // "01234505", the inverse of the expansion example.
                if (add.Length > 3)
                {
                    upce = null;
                    return false;
                }
                sb.Append(firstChar);
                AddWithTrailingZeroes(sb, main, 2);
                AddWithLeadingZeroes(sb, add, 3);
                sb.Append('0');
                sb.Append(last);
            }

            upce = sb.ToString();
            return true;
        }

        /// <summary>
        /// Pads on the left up to length, but a longer value is appended whole, so callers check
        /// lengths first.
        /// </summary>
        private static void AddWithLeadingZeroes(StringBuilder builder, string value, int length)
        {
            for (var i = value.Length; i < length; i++)
            {
                builder.Append('0');
            }
            builder.Append(value);
        }

        private static void AddWithTrailingZeroes(StringBuilder builder, string value, int length)
        {
            builder.Append(value);
            for (var i = value.Length; i < length; i++)
            {
                builder.Append('0');
            }
        }

        private static string TrimStartUnlessEmpty(string value)
        {
            value = value.TrimStart('0');
            if (value.Length == 0)
            {
                return "0";
            }
            return value;
        }

        private static string TrimEndUnlessEmpty(string value)
        {
            value = value.TrimEnd('0');
            if (value.Length == 0)
            {
                return "0";
            }
            return value;
        }
    }
}
