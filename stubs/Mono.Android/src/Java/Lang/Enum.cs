/*
 * Stand-in for Mono.Android's Java.Lang.Enum: the peer of a Java enum constant. The constants are static
 * field values of the host, so their ToString is the constant's name, as in Java.
 */
using System;
using Android.Runtime;

namespace Java.Lang
{
    [Register("java/lang/Enum", DoNotGenerateAcw = true)]
    public abstract class Enum : Object
    {
        protected Enum(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
