/*
 * Stand-in for Mono.Android's Java.Lang.Object: the managed peer of a Java object of the host (see
 * JavaHeap). A peer made in managed code gets its Java object at once, as Android makes a callable wrapper
 * for it; GetObject finds the peer of a handle, or makes one through the peer type's (IntPtr,
 * JniHandleOwnership) constructor (for an interface, through the invoker that its [Register] names), so
 * each Java object has one peer.
 */
using System;
using System.Reflection;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    [Register("java/lang/Object", DoNotGenerateAcw = true)]
    public class Object : IJavaObject, IJavaPeerable
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Object", typeof(Object));

        public Object()
        {
            SetHandle(JavaHeap.New(JNIEnv.GetJniName(GetType())), JniHandleOwnership.TransferLocalRef);
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            SetHandle(handle, transfer);
        }

        public IntPtr Handle { get; private set; }

        public JniObjectReference PeerReference
        {
            get { return new JniObjectReference(Handle); }
        }

        public virtual JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        protected virtual IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected virtual Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            Handle = value;
            if (value != IntPtr.Zero)
                JavaHeap.Bind(value, this);
        }

        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
        {
            if (handle == IntPtr.Zero)
                return null;
            return (T)(JavaHeap.PeerOf(handle) ?? NewPeer(typeof(T), handle));
        }

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
        {
            return GetObject<T>(handle, transfer);
        }

        internal static object NewPeer(Type type, IntPtr handle)
        {
            if (type.IsInterface)
            {
                string invoker = type.GetCustomAttribute<RegisterAttribute>(false)?.Connector;
                type = string.IsNullOrEmpty(invoker) ? null : type.Assembly.GetType(invoker);
                if (type == null)
                    throw new NotSupportedException("No invoker wraps " + JNIEnv.GetClassNameFromInstance(handle) + ".");
            }
            var constructor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, new[] { typeof(IntPtr), typeof(JniHandleOwnership) }, null)
                ?? throw new MissingMethodException(type.FullName, ".ctor(IntPtr, JniHandleOwnership)");
            return constructor.Invoke(new object[] { handle, JniHandleOwnership.DoNotTransfer });
        }

        public override string ToString()
        {
            return Handle == IntPtr.Zero ? base.ToString() : JavaHeap.TextOf(Handle);
        }

        public static implicit operator Object(string value)
        {
            return value == null ? null : new String(value);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (Handle != IntPtr.Zero)
            {
                JavaHeap.Delete(Handle);
                Handle = IntPtr.Zero;
            }
        }
    }
}
