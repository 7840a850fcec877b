/*
 * Stand-in for Mono.Android's Android.Graphics.Bitmap and BitmapFactory: an image of width x height ARGB
 * pixels. BitmapFactory decodes an image file's size from its header (PNG, JPEG, GIF or BMP) and gives null
 * for data that is no image, as Android does. 001 passes bitmaps only.
 */
using System;
using System.IO;
using Android.Runtime;

namespace Android.Graphics
{
    [Register("android/graphics/Bitmap", DoNotGenerateAcw = true)]
    public sealed class Bitmap : Java.Lang.Object
    {
        private readonly int[] _pixels;

        private Bitmap(int width, int height)
        {
            Width = width;
            Height = height;
            _pixels = new int[width * height];
        }

        public int Width { get; }

        public int Height { get; }

        public static Bitmap CreateBitmap(int width, int height, Config config)
        {
            return new Bitmap(width, height);
        }

        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
        {
            var scaled = new Bitmap(dstWidth, dstHeight);
            for (int y = 0; y < dstHeight; y++)
            {
                for (int x = 0; x < dstWidth; x++)
                {
                    scaled._pixels[y * dstWidth + x] = src._pixels[(y * src.Height / dstHeight) * src.Width + x * src.Width / dstWidth];
                }
            }
            return scaled;
        }

        public void SetPixels(int[] pixels, int offset, int stride, int x, int y, int width, int height)
        {
            for (int row = 0; row < height; row++)
            {
                Array.Copy(pixels, offset + row * stride, _pixels, (y + row) * Width + x, width);
            }
        }

        public int GetPixel(int x, int y)
        {
            return _pixels[y * Width + x];
        }

        internal static Bitmap Decode(byte[] data)
        {
            if (data.Length >= 24 && data[0] == 0x89 && data[1] == (byte)'P')
            {
                return new Bitmap(BigEndian(data, 16), BigEndian(data, 20));
            }
            if (data.Length >= 10 && data[0] == (byte)'G' && data[1] == (byte)'I')
            {
                return new Bitmap(data[6] | data[7] << 8, data[8] | data[9] << 8);
            }
            if (data.Length >= 26 && data[0] == (byte)'B' && data[1] == (byte)'M')
            {
                return new Bitmap(BitConverter.ToInt32(data, 18), Math.Abs(BitConverter.ToInt32(data, 22)));
            }
            for (int i = 2; data.Length >= 4 && data[0] == 0xFF && data[1] == 0xD8 && i + 9 < data.Length; i += 2 + (data[i + 2] << 8 | data[i + 3]))
            {
                if (data[i] == 0xFF && data[i + 1] >= 0xC0 && data[i + 1] <= 0xC3)
                {
                    return new Bitmap(data[i + 7] << 8 | data[i + 8], data[i + 5] << 8 | data[i + 6]);
                }
            }
            return null;
        }

        private static int BigEndian(byte[] data, int offset)
        {
            return data[offset] << 24 | data[offset + 1] << 16 | data[offset + 2] << 8 | data[offset + 3];
        }

        [Register("android/graphics/Bitmap$Config", DoNotGenerateAcw = true)]
        public sealed class Config : Java.Lang.Object
        {
            private Config()
            {
            }

            public static Config Argb8888 { get; } = new Config();
        }
    }

    [Register("android/graphics/BitmapFactory", DoNotGenerateAcw = true)]
    public class BitmapFactory : Java.Lang.Object
    {
        public static Bitmap DecodeFile(string pathName)
        {
            return File.Exists(pathName) ? Bitmap.Decode(File.ReadAllBytes(pathName)) : null;
        }

        public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
        {
            return Bitmap.Decode(data.AsSpan(offset, length).ToArray());
        }
    }
}
