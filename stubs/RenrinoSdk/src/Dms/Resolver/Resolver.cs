/*
 * Stand-in for the reader SDK's com.renrino.dms.resolver.Resolver with its ResolveError enum: looks up
 * what a payload stands for (the binding passes its errors only).
 */
using System;
using Android.Runtime;

namespace Com.Renrino.Dms.Resolver
{
    [Register("com/renrino/dms/resolver/Resolver", DoNotGenerateAcw = true)]
    public class Resolver : Java.Lang.Object
    {
        [Register("com/renrino/dms/resolver/Resolver$ResolveError", DoNotGenerateAcw = true)]
        public sealed class ResolveError : Java.Lang.Enum
        {
            internal ResolveError(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }
        }
    }
}
