/*
 * Renders a string as an 800 by 800 QR code bitmap with ZXing's Android BarcodeWriter. Each
 * getBitmap call builds a new writer and returns its Bitmap.
 */
using Android.Graphics;
using ZXing;
using ZXing.Common;

namespace Velrenia.MyScan.Mobile.Droid.Utils
{
    public class BarcodeGenerator
    {
        public static Bitmap getBitmap(string barcode)
        {
            BarcodeWriter writer = new BarcodeWriter()
            {
                Format = BarcodeFormat.QR_CODE,
                Options = new EncodingOptions
                {
                    Width = 800,
                    Height = 800
                }
            };
            return writer.Write(barcode);
        }
    }
}
