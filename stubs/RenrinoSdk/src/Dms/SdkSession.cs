/*
 * Stand-in for the reader SDK's com.renrino.dms.SdkSession: the session that the SDK's readers share (the binding passes it only).
 */
using Android.Runtime;

namespace Com.Renrino.Dms
{
    [Register("com/renrino/dms/SdkSession", DoNotGenerateAcw = true)]
    public class SdkSession : Java.Lang.Object
    {
    }
}
