/*
 * Stand-in for Mono.Android's JValue: one argument of a JNIEnv call.
 */
using System;

namespace Android.Runtime
{
    public struct JValue
    {
        private readonly IntPtr _l;

        public JValue(IntPtr value)
        {
            _l = value;
        }
    }
}
