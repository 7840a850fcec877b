/*
 * Stand-in for Mono.Android's Android.Content.Res.Resources: the app's resources by id (strings, colors,
 * dimensions, and the names of all resources), read from the ResourceTable.
 */
using System;
using Android.Graphics;
using Android.Runtime;

namespace Android.Content.Res
{
    [Register("android/content/res/Resources", DoNotGenerateAcw = true)]
    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources System = new Resources();

        public string GetString(int id)
        {
            return ResourceTable.GetValue(id, "string");
        }

        public Color GetColor(int id)
        {
            return new Color(ParseColor(ResourceTable.GetValue(id, "color")));
        }

        public Color GetColor(int id, Theme theme)
        {
            return GetColor(id);
        }

        /// <summary>A dimension in pixels; the screen has one pixel to a dp and to an sp.</summary>
        public float GetDimension(int id)
        {
            string value = ResourceTable.GetValue(id, "dimen");
            return float.Parse(value.TrimEnd('a', 'b', 'c', 'd', 'i', 'm', 'n', 'p', 's', 't', 'x'), global::System.Globalization.CultureInfo.InvariantCulture);
        }

        public string GetResourceEntryName(int id)
        {
            return ResourceTable.Find(id)?.Name ?? throw new NotFoundException("Unable to find resource ID #0x" + id.ToString("x"));
        }

        public string GetResourceTypeName(int id)
        {
            return ResourceTable.Find(id)?.Type ?? throw new NotFoundException("Unable to find resource ID #0x" + id.ToString("x"));
        }

        /// <summary>The id of a resource by its name and type ("id", "layout", ...); 0 if there is none.</summary>
        public int GetIdentifier(string name, string defType, string defPackage)
        {
            return ResourceTable.GetIdentifier(name, defType);
        }

        internal static int ParseColor(string value)
        {
            string hex = value.TrimStart('#');
            if (hex.Length <= 4)
            {
                hex = string.Concat(global::System.Linq.Enumerable.Select(hex, c => new string(c, 2)));
            }
            if (hex.Length == 6)
            {
                hex = "ff" + hex;
            }
            return (int)Convert.ToUInt32(hex, 16);
        }

        [Register("android/content/res/Resources$Theme", DoNotGenerateAcw = true)]
        public sealed class Theme : Java.Lang.Object
        {
        }

        public class NotFoundException : Exception
        {
            public NotFoundException(string message) : base(message)
            {
            }
        }
    }
}
