/*
 * Maps reader symbology values onto the AIM symbology enumeration and picks the modifier character
 * for each. The scanner class uses both when it builds an AimBarcode from a decoded payload.
 */
using Com.Renrino.Dms.Readers;
using Velrenia.Barcodes.Aim;

namespace Velrenia.BarcodeScanner.Renrino
{
    public class AimConverter
    {
        public static AimSymbology ConvertSymbologyToAimSymbology(BaseReader.ImageSymbology symbology)
        {
            if (symbology == BaseReader.ImageSymbology.Image1DCode128)
            {
                return AimSymbology.Code128;
            }
            if (symbology == BaseReader.ImageSymbology.Image1DCode39)
            {
                return AimSymbology.Code39;
            }
            // All four UPC and EAN variants collapse into the single EAN value, so which of the
            // four was read is not kept here.
            if (symbology == BaseReader.ImageSymbology.Image1DUPCE
                || symbology == BaseReader.ImageSymbology.Image1DUPCA
                || symbology == BaseReader.ImageSymbology.Image1DEAN8
                || symbology == BaseReader.ImageSymbology.Image1DEAN13)
            {
                return AimSymbology.EAN;
            }
            if (symbology == BaseReader.ImageSymbology.ImageQRCode)
            {
                return AimSymbology.QRCode;
            }
            // Any symbology not tested above falls through to OtherBarcode, including DataBar,
            // both ITF types and ImageRenrino.
            return AimSymbology.OtherBarcode;
        }

        public static char GetModifier(AimSymbology symbology)
        {
            switch (symbology)
            {
                // Code128 is the only symbology with modifier '1'. Every other value gets '0', for
                // example EAN from a UPC-E read.
                case AimSymbology.Code128:
                    return '1';
                default:
                    return '0';
            }
        }
    }
}
