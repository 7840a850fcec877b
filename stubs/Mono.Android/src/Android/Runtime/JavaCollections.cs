/*
 * Stand-in for Mono.Android's JavaList<T>, JavaDictionary<K,V> and JavaArray<T>: a managed collection as a
 * java.util List/Map or Java array and back. The host holds no Java collections, so only null crosses.
 */
using System;
using System.Collections.Generic;
using Java.Interop;

namespace Android.Runtime
{
    public static class JavaList<T>
    {
        public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            return handle == IntPtr.Zero ? null : throw JavaHeap.NotSupported("java.util.List");
        }

        public static IntPtr ToLocalJniHandle(IList<T> items)
        {
            return items == null ? IntPtr.Zero : throw JavaHeap.NotSupported("java.util.ArrayList.<init>");
        }
    }

    public static class JavaDictionary<K, V>
    {
        public static IDictionary<K, V> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            return handle == IntPtr.Zero ? null : throw JavaHeap.NotSupported("java.util.Map");
        }

        public static IntPtr ToLocalJniHandle(IDictionary<K, V> items)
        {
            return items == null ? IntPtr.Zero : throw JavaHeap.NotSupported("java.util.HashMap.<init>");
        }
    }

    public static class JavaArray<T>
    {
        public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            return handle == IntPtr.Zero ? null : throw JavaHeap.NotSupported("Java array of " + typeof(T).Name);
        }

        public static IntPtr ToLocalJniHandle(IList<T> items)
        {
            return items == null ? IntPtr.Zero : throw JavaHeap.NotSupported("Java array of " + typeof(T).Name);
        }
    }
}
