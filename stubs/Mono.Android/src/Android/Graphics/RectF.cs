/*
 * Stand-in for Mono.Android's Android.Graphics.RectF: the peer of android.graphics.RectF (001 passes it only).
 */
using Android.Runtime;

namespace Android.Graphics
{
    [Register("android/graphics/RectF", DoNotGenerateAcw = true)]
    public class RectF : Java.Lang.Object
    {
    }
}
