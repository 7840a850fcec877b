/*
 * Stand-in for Mono.Android's Android.Content.ContentValues: the peer of android.content.ContentValues (001 passes it only).
 */
using Android.Runtime;

namespace Android.Content
{
    [Register("android/content/ContentValues", DoNotGenerateAcw = true)]
    public sealed class ContentValues : Java.Lang.Object
    {
    }
}
