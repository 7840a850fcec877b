/*
 * Parses scanner text of the form "]" + symbology character + modifier character + data into a
 * value type, or builds that form from its parts, and compares such values. The string constructor
 * sorts input into three cases. Null or empty input becomes the no-data symbology. A "]" prefix of
 * at least three characters is split apart. Anything else is wrapped as another barcode type with
 * modifier '0'. The implicit conversion from string and the equality operators go through that
 * constructor and Equals, which compare only symbology, modifier and data. Every property is set
 * once in a constructor and never changed afterwards.
 */
using System;
using System.Text;

namespace Velrenia.Barcodes.Aim
{
    /// <summary>
    /// Barcode output type including AIM encoding
    /// </summary>
    /// <seealso cref="System.IEquatable{AimBarcode}" />
    public struct AimBarcode : IEquatable<AimBarcode>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AimBarcode"/> struct.
        /// </summary>
        /// <param name="originalString">The original string.</param>
        public AimBarcode(String originalString)
            : this()
        {
            // OriginalString keeps the input exactly as given, null included, even in the empty
            // case where the other properties are filled with defaults.
            OriginalString = originalString;

            if (String.IsNullOrEmpty(originalString))
            {
                Symbology = AimSymbology.NoBarcodeData;
                Modifier = '0';
                AimString = "]Z0";
                BarcodeString = String.Empty;
                return;
            }

            // Input shorter than three characters, or without a leading ']', falls to the else
            // branch, so "]A" becomes AimString "]X0]A" with data "]A".
            if (originalString.Length >= 3 && originalString.StartsWith("]"))
            {
                // Any character is cast, even one with no named member; "]C0ABC" gives Code128,
                // modifier '0' and data "ABC", while "]Q1" gives QRCode with an empty data string.
                Symbology = (AimSymbology)originalString[1];
                Modifier = originalString[2];
                AimString = originalString;
                BarcodeString = originalString.Substring(3);
            }
            else
            {
                Symbology = AimSymbology.OtherBarcode;
                Modifier = '0';
                // Adds the other-barcode prefix ']', 'X', '0' in front, so "12345" becomes
                // "]X012345" while BarcodeString stays "12345".
                AimString = "]X0" + originalString;
                BarcodeString = originalString;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AimBarcode"/> struct.
        /// </summary>
        /// <param name="symbology">The barcode symbology.</param>
        /// <param name="modifier">The modifier.</param>
        /// <param name="barcodeString">The barcode string.</param>
        public AimBarcode(AimSymbology symbology, Char modifier, String barcodeString)
            : this()
        {
            // Builds the prefixed form from the parts and uses it as both OriginalString and
            // AimString, so new AimBarcode(AimSymbology.Code128, '0', "ABC") equals the parse of
            // "]C0ABC".
            var stringBuilder = new StringBuilder();
            stringBuilder.Append(']');
            stringBuilder.Append((Char)symbology);
            stringBuilder.Append(modifier);
            stringBuilder.Append(barcodeString);

            OriginalString = stringBuilder.ToString();

            Symbology = symbology;
            Modifier = modifier;
            AimString = stringBuilder.ToString();
            BarcodeString = barcodeString;
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Gets the barcode symbology type.
        /// </summary>
        /// <value>The symbology.</value>
        public AimSymbology Symbology { get; private set; }

        /// <summary>
        /// Gets the barcode modifier.
        /// </summary>
        /// <value>The modifier.</value>
        public Char Modifier { get; private set; }

        /// <summary>
        /// Gets the original string supplied in the constructor.
        /// </summary>
        /// <value>The original string.</value>
        public String OriginalString { get; private set; }

        /// <summary>
        /// Gets a string in the format of ]XnA, where X is the AIM Symbol type, n is the AIM Modifier and barcodeString is the actual barcode string
        /// </summary>
        /// <value>AIM encoded barcode</value>
        public String AimString { get; private set; }

        /// <summary>
        /// Gets the actual barcode data.
        /// </summary>
        /// <value>The barcode data.</value>
        public String BarcodeString { get; private set; }

        #endregion Public Properties

        #region Operators

        /// <summary>
        /// Performs an implicit conversion from <see cref="System.String"/> to <see cref="Velrenia.Barcodes.Aim.AimBarcode"/>.
        /// </summary>
        /// <param name="barcode">The barcode.</param>
        /// <returns>The result of the conversion.</returns>
        public static implicit operator AimBarcode(String barcode)
        {
            return new AimBarcode(barcode);
        }

        /// <summary>
        /// Determines whether two specified instances of <see cref="Velrenia.Barcodes.Aim.AimBarcode" /> are equal.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>true if <paramref name="left" /> and <paramref name="right" /> are equal; otherwise, false</returns>
        public static bool operator ==(AimBarcode left, AimBarcode right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Determines whether two specified instances of <see cref="Velrenia.Barcodes.Aim.AimBarcode" /> are not equal.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>true if <paramref name="left" /> and <paramref name="right" /> are not equal; otherwise, false</returns>
        public static bool operator !=(AimBarcode left, AimBarcode right)
        {
            return !left.Equals(right);
        }

        #endregion Operators

        #region Equals

        /// <summary>
        /// Indicates whether the current barcode is equal to another barcode
        /// </summary>
        /// <param name="other">A barcode to compare with this barcode.</param>
        /// <returns>true if the current barcode is equal to the other parameter; otherwise, false.</returns>
        public bool Equals(AimBarcode other)
        {
            // OriginalString and AimString are not compared, so "12345" and "]X012345" are equal,
            // because both give OtherBarcode, modifier '0' and data "12345".
            if (Symbology != other.Symbology)
            {
                return false;
            }

            if (Modifier != other.Modifier)
            {
                return false;
            }

            // Ordinal comparison matches the data character by character, so it is case-sensitive
            // and ignores culture; two null strings compare equal, as in default instances.
            if (!String.Equals(BarcodeString, other.BarcodeString, StringComparison.Ordinal))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns whether obj has the same value as this instance.
        /// </summary>
        /// <param name="obj">The object to compare to this instance.</param>
        /// <returns>true if obj has the same value as this instance; otherwise, false.</returns>
        public override bool Equals(Object obj)
        {
            // Only a boxed AimBarcode can match; null or any other type, a plain string included,
            // returns false and is never converted.
            if (!(obj is AimBarcode))
            {
                return false;
            }

            return Equals((AimBarcode)obj);
        }

        /// <summary>
        /// Computes the hash code.
        /// </summary>
        /// <returns>A hash code for the current instance.</returns>
        public override int GetHashCode()
        {
            // Hashes only the data, which is enough because equal instances always share the same
            // data; null data, as in a default instance, hashes to 0.
            return BarcodeString == null ? 0 : BarcodeString.GetHashCode();
        }

        #endregion
    }
}
