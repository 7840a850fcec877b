/*
 * Turns a string into a QR code bitmap. ZXing encodes the string into a module matrix, and each
 * set module is painted black and every other one in the barcode_background colour resource.
 */
using Android.Content;
using Android.Graphics;

namespace Velrenia.MyScan.Shared.Droid.Utils
{
    public class BarcodeGenerator
    {
        public static Bitmap getBitmap(string barcode, Context context)
        {
            var writer = new ZXing.MultiFormatWriter();
            // Requests an 800 by 800 matrix; CreateBitmap uses whatever size the matrix reports.
            var matrix = writer.encode(barcode, ZXing.BarcodeFormat.QR_CODE, 800, 800);
            return CreateBitmap(matrix, context);
        }

        public static Bitmap CreateBitmap(ZXing.Common.BitMatrix matrix, Context context)
        {
            var backgroundColor = context.Resources.GetColor(Resource.Color.barcode_background);
            int width = matrix.Width;
            int height = matrix.Height;
            var pixels = new int[width * height];
            for (var y = 0; y < height; y++)
            {
                // Pixels are stored row by row: pixel (x, y) sits at y * width + x, so (3, 2)
                // lands at 1603 for width 800.
                var offset = y * width;
                for (var x = 0; x < width; x++)
                {
                    pixels[offset + x] = matrix[x, y] ? Color.Black : backgroundColor;
                }
            }

            var bitmap = Bitmap.CreateBitmap(width, height, Bitmap.Config.Argb8888);
            bitmap.SetPixels(pixels, 0, width, 0, 0, width, height);
            return bitmap;
        }
    }
}
