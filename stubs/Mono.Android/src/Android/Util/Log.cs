/*
 * Stand-in for Mono.Android's Android.Util: Log writes to the device's log (logcat), which is the file
 * logcat.txt in the host's data folder; DisplayMetrics and ComplexUnitType describe the screen.
 */
using System;
using System.IO;
using Android.App;
using Android.Runtime;

namespace Android.Util
{
    [Register("android/util/Log", DoNotGenerateAcw = true)]
    public sealed class Log : Java.Lang.Object
    {
        private static readonly object _lock = new object();

        public static int Verbose(string tag, string msg) => Write("V", tag, msg);

        public static int Debug(string tag, string msg) => Write("D", tag, msg);

        public static int Info(string tag, string msg) => Write("I", tag, msg);

        public static int Warn(string tag, string msg) => Write("W", tag, msg);

        public static int Error(string tag, string msg) => Write("E", tag, msg);

        public static int Wtf(string tag, string msg) => Write("F", tag, msg);

        private static int Write(string priority, string tag, string msg)
        {
            string line = DateTime.Now.ToString("MM-dd HH:mm:ss.fff") + " " + priority + "/" + tag + ": " + msg + Environment.NewLine;
            lock (_lock)
            {
                Directory.CreateDirectory(AndroidHost.DataFolder);
                File.AppendAllText(Path.Combine(AndroidHost.DataFolder, "logcat.txt"), line);
            }
            return line.Length;
        }
    }

    [Register("android/util/DisplayMetrics", DoNotGenerateAcw = true)]
    public class DisplayMetrics : Java.Lang.Object
    {
        public int WidthPixels { get; set; }

        public int HeightPixels { get; set; }
    }

    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1,
        Sp = 2
    }
}
