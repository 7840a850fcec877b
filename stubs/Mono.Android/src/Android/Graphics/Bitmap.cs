/*
 * Stand-in for Mono.Android's Android.Graphics.Bitmap: the peer of android.graphics.Bitmap (001 passes it only).
 */
using Android.Runtime;

namespace Android.Graphics
{
    [Register("android/graphics/Bitmap", DoNotGenerateAcw = true)]
    public sealed class Bitmap : Java.Lang.Object
    {
    }
}
