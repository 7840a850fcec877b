/*
 * Stand-in for Mono.Android's Android.Graphics.Point: the peer of android.graphics.Point (001 passes it only).
 */
using Android.Runtime;

namespace Android.Graphics
{
    [Register("android/graphics/Point", DoNotGenerateAcw = true)]
    public class Point : Java.Lang.Object
    {
    }
}
