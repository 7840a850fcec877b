/*
 * Stand-in for Mono.Android's Java.Lang.String: a Java string of the host; its ToString is its text.
 */
using Android.Runtime;

namespace Java.Lang
{
    [Register("java/lang/String", DoNotGenerateAcw = true)]
    public sealed class String : Object
    {
        public String(string value) : base(JNIEnv.NewString(value), JniHandleOwnership.TransferLocalRef)
        {
        }
    }
}
