/*
 * Stand-in for the reader SDK's com.renrino.dms.resolver.ResolvedContent: what the SDK's resolver found for a payload (the binding and 010 pass it only).
 */
using Android.Runtime;

namespace Com.Renrino.Dms.Resolver
{
    [Register("com/renrino/dms/resolver/ResolvedContent", DoNotGenerateAcw = true)]
    public class ResolvedContent : Java.Lang.Object
    {
    }
}
