/*
 * Stand-in for Mono.Android's Android.OS.Handler: the peer of android.os.Handler (001 passes it only).
 */
using Android.Runtime;

namespace Android.OS
{
    [Register("android/os/Handler", DoNotGenerateAcw = true)]
    public class Handler : Java.Lang.Object
    {
    }
}
