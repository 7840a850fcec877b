/*
 * Stand-in for Mono.Android's XAPeerMembers: the member table of a bound Java class (see JniPeerMembers).
 */
using System;
using Java.Interop;

namespace Android.Runtime
{
    public class XAPeerMembers : JniPeerMembers
    {
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType) : base(jniPeerTypeName, managedPeerType)
        {
        }
    }
}
