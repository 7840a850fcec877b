/*
 * Reads image bytes from a local file path or from the download cache, and can download an image
 * and store it in that cache.
 */
using Velrenia.MyScan.Core.Logging;
using Velrenia.MyScan.Shared.Utils;
using System;
using System.IO;

namespace Velrenia.MyScan.Shared.Helpers
{
    public static class ImageHelper
    {
        /// <summary>
        /// Returns null for a blank URI, a file found neither on disk nor in the cache, or any
        /// exception, which is logged. The direct file path is tried before the cache lookup by
        /// file name.
        /// </summary>
        public static byte[] GetImageBytesFromUri(string imageUri)
        {
            byte[] imageBytes = null;

            try
            {
                if (!string.IsNullOrWhiteSpace(imageUri))
                {
                    if (File.Exists(imageUri))
                    {
                        imageBytes = File.ReadAllBytes(imageUri);
                    }
                    else
                    {
                        if (CacheManager.IsCached(CacheManager.GetFilenameFromPath(imageUri), out string cachePath))
                        {
                            imageBytes = File.ReadAllBytes(cachePath);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogService.Instance.Error($"GetImageBytesFromUri Could not get thumbnail image from {imageUri}. Exception details:", e);
                return null;
            }

            return imageBytes;
        }

        /// <summary>
        /// Downloads the bytes, stores them under the URI's file name, and reads them back from the
        /// path that Add returns. Exceptions are not caught here.
        /// </summary>
        public static byte[] CacheImage(string imageUri)
        {
            var imageBytes = CacheManager.DownloadBytes(
                url: imageUri);
            return File.ReadAllBytes(
                        CacheManager.Instance.Add(
                            CacheManager.GetFilenameFromPath(imageUri),
                            imageBytes));
        }

    }
}
