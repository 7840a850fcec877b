/*
 * Loads a bitmap from a local path, from a cached copy, or by downloading the image and caching
 * its bytes first. It then shrinks the bitmap so that its longer side is at most 2048 pixels.
 */
using Android.Graphics;
using Velrenia.MyScan.Shared.Utils;
using System.IO;

namespace Velrenia.MyScan.Shared.Droid.Utils
{
    public class ImageHelper
    {
        public static Bitmap GetBitmapFromUri(string uri)
        {
            Bitmap imageBitmap = null;
            if (File.Exists(uri))
            {
                imageBitmap = BitmapFactory.DecodeFile(uri);
            }
            else
            {
                /** Check if the URL has already been downloaded */
                if (CacheManager.IsCached(CacheManager.GetFilenameFromPath(uri), out string cachedFilePath))
                {
                    // The cache key is only the file name taken from the path, so different URIs
                    // with the same name resolve to one cached file.
                    imageBitmap = BitmapFactory.DecodeFile(cachedFilePath);
                }
                else
                {
                    byte[] fileBytes = CacheManager.DownloadBytes(uri);

                    // Save bytes in the cache
                    cachedFilePath = CacheManager.Instance.Add(CacheManager.GetFilenameFromPath(uri), fileBytes);

                    // Freshly downloaded bytes are read back from their cached file before
                    // decoding.
                    imageBitmap = BitmapFactory.DecodeFile(cachedFilePath);
                }
            }

            // If decoding failed, the null bitmap is returned as is.
            imageBitmap = ScaleDownImage(imageBitmap);

            return imageBitmap;
        }

        public static Bitmap ScaleDownImage(Bitmap imageBitmap)
        {
            if (imageBitmap != null)
            {
                if (imageBitmap.Width > 2048 || imageBitmap.Height > 2048)
                {
                    // The longer side becomes 2048 and the ratio is kept: 3000x5000 gives 0.4096
                    // and so 1228x2048, with the products truncated to integers.
                    var scale = 2048.0 / System.Math.Max(imageBitmap.Width, imageBitmap.Height);
                    return Bitmap.CreateScaledBitmap(imageBitmap, (int)(imageBitmap.Width * scale), (int)(imageBitmap.Height * scale), true);
                }
            }
            return imageBitmap;
        }
    }
}
