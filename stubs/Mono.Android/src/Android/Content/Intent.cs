/*
 * Stand-in for Mono.Android's Android.Content.Intent: the peer of android.content.Intent (001 passes it only).
 */
using Android.Runtime;

namespace Android.Content
{
    [Register("android/content/Intent", DoNotGenerateAcw = true)]
    public class Intent : Java.Lang.Object
    {
    }
}
