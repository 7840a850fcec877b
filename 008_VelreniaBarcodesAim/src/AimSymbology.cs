// ReSharper disable InconsistentNaming
namespace Velrenia.Barcodes.Aim
{
    /// <summary>
    /// Each member's value is a single character code, and AimBarcode converts between the two
    /// directly: it casts the second character of a "]" prefix to this type, and casts a member
    /// back to a character when building the prefix. Members must therefore keep their exact
    /// characters, and case counts, so 'D' (CodeOne) and 'd' (Datamatrix) are different
    /// symbologies. A character with no named member still converts to a value of this type without
    /// error. OtherBarcode tags unprefixed text, and NoBarcodeData tags null or empty input.
    /// </summary>
    public enum AimSymbology
    {
        /// <summary>
        /// Code 3 of 9 (Code 39)
        /// </summary>
        Code39 = 'A',

        /// <summary>
        /// Telepen (full ASCII)
        /// </summary>
        Telepen = 'B',

        /// <summary>
        /// Code 128
        /// </summary>
        Code128 = 'C',

        /// <summary>
        /// Code One
        /// </summary>
        CodeOne = 'D',

        /// <summary>
        /// UCC/EAN-128, HIBCC Data Matrix (formerly MaxiCode), Code One (formerly Aztec)
        /// </summary>
        Datamatrix = 'd',

        /// <summary>
        /// EAN
        /// </summary>
        EAN = 'E',

        /// <summary>
        /// EAN-128, GS1 DataMatrix and GS1 QR Code
        /// </summary>
        GS1 = 'e',

        /// <summary>
        /// Codabar
        /// </summary>
        Codabar = 'F',

        /// <summary>
        /// Code 93
        /// </summary>
        Code93 = 'G',

        /// <summary>
        /// Code 11
        /// </summary>
        Code11 = 'H',

        /// <summary>
        /// Interleaved 2 of 5 (ITF)
        /// </summary>
        ITF25 = 'I',

        /// <summary>
        /// Code 16K
        /// </summary>
        Code16K = 'K',

        /// <summary>
        /// PDF417
        /// </summary>
        PDF417 = 'L',

        /// <summary>
        /// MSI Code
        /// </summary>
        MSICode = 'M',

        /// <summary>
        /// ANKER Code
        /// </summary>
        AnkerCode = 'N',

        /// <summary>
        /// Codablock
        /// </summary>
        Codablock = 'O',

        /// <summary>
        /// Plessey Code
        /// </summary>
        PlesseyCode = 'P',

        /// <summary>
        /// Pharmacode
        /// </summary>
        Pharmacode = 'p',

        /// <summary>
        /// QR Code
        /// </summary>
        QRCode = 'Q',

        /// <summary>
        /// Straight 2 of 5 - 2 Bar (Equal Bar) Industrial
        /// </summary>
        Straight2of5_2 = 'R',

        /// <summary>
        /// Straight 2 of 5 - 3 Bar (Equal Bar) IATA
        /// </summary>
        Straight2of5_3 = 'S',

        /// <summary>
        /// Code 49
        /// </summary>
        Code49 = 'T',

        /// <summary>
        /// MaxiCode
        /// </summary>
        MaxiCode = 'U',

        /// <summary>
        /// Aztec
        /// </summary>
        /// <remarks>Formerly: Code One</remarks>
        Aztec = 'z',

        /// <summary>
        /// Other barcode types
        /// </summary>
        OtherBarcode = 'X',

        /// <summary>
        /// No barcode data
        /// </summary>
        NoBarcodeData = 'Z',
    }
}
// ReSharper restore InconsistentNaming
