/*
 * Stand-in for Mono.Android's Android.Media.Image and Image.Plane: the peers of a camera image and of one of
 * its planes (001 passes them only).
 */
using Android.Runtime;

namespace Android.Media
{
    [Register("android/media/Image", DoNotGenerateAcw = true)]
    public abstract class Image : Java.Lang.Object
    {
        [Register("android/media/Image$Plane", DoNotGenerateAcw = true)]
        public abstract class Plane : Java.Lang.Object
        {
        }
    }
}
