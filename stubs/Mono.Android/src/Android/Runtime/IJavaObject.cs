/*
 * Stand-in for Mono.Android's IJavaObject: anything with a handle to a Java object of the host.
 */
using System;

namespace Android.Runtime
{
    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }
}
