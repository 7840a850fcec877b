/*
 * Stand-in for Mono.Android's Android.Net.Uri: the peer of android.net.Uri (001 passes it only).
 */
using Android.Runtime;

namespace Android.Net
{
    [Register("android/net/Uri", DoNotGenerateAcw = true)]
    public abstract class Uri : Java.Lang.Object
    {
    }
}
