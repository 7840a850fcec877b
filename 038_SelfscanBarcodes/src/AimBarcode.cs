/*
 * Splits a scanned string into a symbology character, a modifier character and a payload, and
 * compares barcodes by those three parts. An input that starts with "]" and has at least three
 * characters is read as prefix plus payload. Any other non-empty input is kept whole as the
 * payload under symbology 'X'. A null or empty input gets symbology 'Z'.
 */
using System;
using System.Text;

namespace Selfscan.Barcodes {
  public struct AimBarcode : IEquatable<AimBarcode> {
    public AimBarcode(string originalString) : this() {
      this.OriginalString = originalString;
      // Null and empty inputs both give an empty, non-null payload, while OriginalString keeps the
      // input as given.
      if (string.IsNullOrEmpty(originalString)) {
        this.Symbology = 'Z';
        this.Modifier = '0';
        this.BarcodeString = String.Empty;
      }
      else if (originalString.Length < 3 || !originalString.StartsWith("]")) {
        this.Symbology = 'X';
        this.Modifier = '0';
        this.BarcodeString = originalString;
      }
      else {
        this.Symbology = originalString[1];
        this.Modifier = originalString[2];
        this.BarcodeString = originalString.Substring(3);
      }
    }

    /// <summary>
    /// Builds OriginalString by writing "]" before the given parts, so symbology 'X' always yields
    /// a prefixed string here.
    /// </summary>
    public AimBarcode(char symbology, char modifier, string barcodeString) : this() {
      StringBuilder s = new StringBuilder();
      s.Append(']');
      s.Append(symbology);
      s.Append(modifier);
      s.Append(barcodeString);
      this.OriginalString = s.ToString();
      this.Symbology = symbology;
      this.Modifier = modifier;
      this.BarcodeString = barcodeString;
    }

    public char Symbology { get; private set; }

    public char Modifier { get; private set; }

    public string OriginalString { get; private set; }

    public string BarcodeString { get; private set; }

    public static bool operator ==(AimBarcode left, AimBarcode right) => left.Equals(right);

    public static bool operator !=(AimBarcode left, AimBarcode right) => !left.Equals(right);

    /// <summary>
    /// OriginalString takes no part in equality. "]X012345" and "12345" both parse to 'X', '0',
    /// "12345", so they compare equal.
    /// </summary>
    public bool Equals(AimBarcode other) {
      if (this.Symbology != other.Symbology) { return false; }
      if (this.Modifier != other.Modifier) { return false; }
      if (!string.Equals(this.BarcodeString, other.BarcodeString, StringComparison.Ordinal)) { return false; }
      return true;
    }

    public override bool Equals(object obj) {
      if (!(obj is AimBarcode)) { return false; }
      return this.Equals((AimBarcode) obj);
    }

    /// <summary>
    /// Hashes only the payload, so values that are equal always share a hash; a null payload hashes
    /// to 0.
    /// </summary>
    public override int GetHashCode() => this.BarcodeString?.GetHashCode() ?? 0;
  }
}
