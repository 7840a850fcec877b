/*
 * Stand-in for Mono.Android's Java.IO.File (a path on the phone's file system) and Java.IO.IOException.
 */
using Android.Runtime;

namespace Java.IO
{
    [Register("java/io/File", DoNotGenerateAcw = true)]
    public class File : Java.Lang.Object
    {
        public File(string path)
        {
            AbsolutePath = System.IO.Path.GetFullPath(path);
        }

        public string AbsolutePath { get; }

        public override string ToString() => AbsolutePath;
    }

    public class IOException : System.IO.IOException
    {
        public IOException(string message) : base(message)
        {
        }
    }
}
