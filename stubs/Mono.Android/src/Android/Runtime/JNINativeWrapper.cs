/*
 * Stand-in for Mono.Android's JNINativeWrapper: makes the delegate of a native callback (a connector's n_*
 * method) that the host calls when Java calls a method that managed code implements. The host calls it
 * directly, so exceptions reach the Java side (the caller) as they are.
 */
using System;

namespace Android.Runtime
{
    public static class JNINativeWrapper
    {
        public static Delegate CreateDelegate(Delegate dlg)
        {
            return dlg ?? throw new ArgumentNullException(nameof(dlg));
        }
    }
}
