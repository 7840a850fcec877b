/*
 * Stand-in for the reader SDK's com.renrino.dms.readers.ImageFrame: a camera frame that a reader looked at (the binding passes it only).
 */
using Android.Runtime;

namespace Com.Renrino.Dms.Readers
{
    [Register("com/renrino/dms/readers/ImageFrame", DoNotGenerateAcw = true)]
    public class ImageFrame : Java.Lang.Object
    {
    }
}
