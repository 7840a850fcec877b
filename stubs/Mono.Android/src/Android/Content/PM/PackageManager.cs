/*
 * Stand-in for Mono.Android's Android.Content.PM package information: the app's package, version and label
 * as its AndroidManifest.xml declares them, runtime permission results and screen orientations.
 */
using System;
using Android.Runtime;

namespace Android.Content.PM
{
    [Register("android/content/pm/PackageManager", DoNotGenerateAcw = true)]
    public class PackageManager : Java.Lang.Object
    {
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            var manifest = Res.ResourceTable.Manifest;
            if (packageName != manifest.Package)
            {
                throw new InvalidOperationException("NameNotFoundException: " + packageName);
            }
            return new PackageInfo { PackageName = manifest.Package, VersionCode = manifest.VersionCode, VersionName = manifest.VersionName };
        }
    }

    [Register("android/content/pm/PackageInfo", DoNotGenerateAcw = true)]
    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public int VersionCode { get; set; }
        public string VersionName { get; set; }
    }

    [Register("android/content/pm/ApplicationInfo", DoNotGenerateAcw = true)]
    public class ApplicationInfo : Java.Lang.Object
    {
        /// <summary>The label's string resource, or 0 when the label is a plain text.</summary>
        public int LabelRes { get; set; }
        public string NonLocalizedLabel { get; set; }
    }

    [Flags]
    public enum PackageInfoFlags
    {
        None = 0
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }

    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1
    }
}
