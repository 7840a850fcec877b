/*
 * Stand-in for Java.Interop's JniObjectReference: a handle to a Java object of the host (see JavaHeap) and
 * the kind of reference it is.
 */
using System;

namespace Java.Interop
{
    public enum JniObjectReferenceType
    {
        Invalid,
        Local,
        Global,
        WeakGlobal
    }

    public struct JniObjectReference
    {
        public JniObjectReference(IntPtr handle, JniObjectReferenceType type = JniObjectReferenceType.Invalid)
        {
            Handle = handle;
            Type = type;
        }

        public IntPtr Handle { get; }
        public JniObjectReferenceType Type { get; }
    }
}
