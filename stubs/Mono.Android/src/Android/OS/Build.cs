/*
 * Stand-in for Mono.Android's Android.OS.Build: what the phone says of itself. The host machine is the
 * phone, so its name is the model and its system version the release.
 */
using System;
using Android.Runtime;

namespace Android.OS
{
    [Register("android/os/Build", DoNotGenerateAcw = true)]
    public class Build : Java.Lang.Object
    {
        public static string Model
        {
            get { return Environment.MachineName; }
        }

        [Register("android/os/Build$VERSION", DoNotGenerateAcw = true)]
        public class VERSION : Java.Lang.Object
        {
            public static string Release
            {
                get { return Environment.OSVersion.Version.ToString(); }
            }
        }
    }
}
