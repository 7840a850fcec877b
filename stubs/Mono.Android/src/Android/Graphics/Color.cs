/*
 * Stand-in for Mono.Android's Android.Graphics Color (an ARGB value), Format (a surface's pixel format),
 * Path and Drawables.Drawable (named by the app, not drawn here).
 */
using Android.Runtime;

namespace Android.Graphics
{
    public struct Color
    {
        private readonly int _argb;

        public Color(int argb)
        {
            _argb = argb;
        }

        public static Color Black => new Color(unchecked((int)0xFF000000));

        public static implicit operator int(Color color)
        {
            return color._argb;
        }

        public int ToArgb() => _argb;
    }

    public enum Format
    {
        Unknown = 0,
        Rgba8888 = 1
    }

    [Register("android/graphics/Path", DoNotGenerateAcw = true)]
    public class Path : Java.Lang.Object
    {
    }
}

namespace Android.Graphics.Drawables
{
    [Register("android/graphics/drawable/Drawable", DoNotGenerateAcw = true)]
    public abstract class Drawable : Java.Lang.Object
    {
    }
}
