/*
 * Stand-in for Mono.Android's Android.OS.Build: what the phone says of itself. The host machine is the
 * phone, so its name is the model, device and product, and its system version the release; it runs the
 * API level of Android 9.
 */
using Android.Runtime;

namespace Android.OS
{
    [Register("android/os/Build", DoNotGenerateAcw = true)]
    public class Build : Java.Lang.Object
    {
        public static string Model
        {
            get { return System.Environment.MachineName; }
        }

        public static string Device => System.Environment.MachineName;

        public static string Product => System.Environment.MachineName;

        [Register("android/os/Build$VERSION", DoNotGenerateAcw = true)]
        public class VERSION : Java.Lang.Object
        {
            public static string Release
            {
                get { return System.Environment.OSVersion.Version.ToString(); }
            }

            public static BuildVersionCodes SdkInt => BuildVersionCodes.P;
        }
    }

    public enum BuildVersionCodes
    {
        M = 23,
        P = 28
    }

    /// <summary>The app's process: killing it ends the program.</summary>
    [Register("android/os/Process", DoNotGenerateAcw = true)]
    public class Process : Java.Lang.Object
    {
        public static int MyPid() => System.Environment.ProcessId;

        public static void KillProcess(int pid)
        {
            if (pid == System.Environment.ProcessId)
            {
                System.Environment.Exit(0);
            }
        }
    }

    /// <summary>The phone's storage: its shared ("external") storage is the folder "sdcard" in the data folder.</summary>
    [Register("android/os/Environment", DoNotGenerateAcw = true)]
    public class Environment : Java.Lang.Object
    {
        public static Java.IO.File ExternalStorageDirectory => new Java.IO.File(System.IO.Path.Combine(App.AndroidHost.DataFolder, "sdcard"));
    }
}
