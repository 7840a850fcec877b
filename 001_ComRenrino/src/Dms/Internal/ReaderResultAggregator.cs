/*
 * Lets .NET code read and drive a Java result collector: each public member forwards to the Java
 * method with the same registered name and descriptor through the shared _members table, turning
 * returned object references into managed peers and java.util List and Map results into IList and
 * IDictionary wrappers. Calls also run the other way: when Java invokes one of these methods on a
 * managed subclass that overrides it, the matching static n_ method finds the managed peer for the
 * Java object, calls the virtual member and hands any result back as a local JNI handle. The
 * Get…Handler methods create those callback delegates on first request and keep them in the cb_
 * fields.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Renrino.Dms.Internal
{
    /// <summary>
    /// DoNotGenerateAcw means no Java wrapper class is emitted for this type, so the Java class
    /// named here must exist in the bound library at run time.
    /// </summary>
    [Register("com/renrino/dms/internal/ReaderResultAggregator", DoNotGenerateAcw = true)]
    public class ReaderResultAggregator : Java.Lang.Object, Com.Renrino.Dms.Readers.IReaderResult
    {
        /// <summary>
        /// Caches JNI class and method lookups for the Java class; every Invoke call below finds
        /// its method by a "name.descriptor" string, so a mistyped string fails only when that call
        /// runs.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/renrino/dms/internal/ReaderResultAggregator", typeof(ReaderResultAggregator));

        /// <summary>
        /// One callback delegate per overridable Java method, null until the matching Get…Handler
        /// first runs and then reused for every later registration.
        /// </summary>
        private static Delegate cb_getFrameNumber;
        private static Delegate cb_getImageFrame;
        private static Delegate cb_getMetadataForAllPayloads;
        private static Delegate cb_getNewPayloads;
        private static Delegate cb_getPayloads;
        private static Delegate cb_getSymbologiesProcessed;
        private static Delegate cb_a_Lcom_velnevio_payload_Payload_Lcom_velnevio_readers_DataDictionary_Z;
        private static Delegate cb_a_I;
        private static Delegate cb_a_ILcom_renrino_capture_camera_ImageData_;
        private static Delegate cb_b_I;
        private static Delegate cb_getMetadata_Lcom_velnevio_payload_Payload_;

        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType mark where this wrapper's own methods sit in the
        /// hierarchy; the Invoke calls compare the object's runtime type with ThresholdType to
        /// choose between virtual and non-virtual Java calls.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Used when Java hands over an existing object: the peer wraps javaReference, and transfer
        /// says whether it takes over that reference or must leave it to the caller.
        /// </summary>
        protected ReaderResultAggregator(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public unsafe ReaderResultAggregator() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Handle is already set when the Java side created the object first and is now
            // building its managed peer; going on would create a second Java instance for one
            // managed object.
            if (Handle != IntPtr.Zero)
                return;

            // Passing GetType() lets a managed subclass get an object of its own Java class; the
            // local reference is handed to SetHandle so the peer is registered before
            // FinishCreateInstance completes construction.
            JniObjectReference instance = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        /// <summary>
        /// Named as the connector in FrameNumber's Register attribute;
        /// JNINativeWrapper.CreateDelegate wraps n_GetFrameNumber so a managed exception reaches
        /// Java as a Java exception instead of escaping across JNI.
        /// </summary>
        private static Delegate GetGetFrameNumberHandler()
        {
            if (cb_getFrameNumber == null)
                cb_getFrameNumber = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, int>(n_GetFrameNumber));
            return cb_getFrameNumber;
        }

        /// <summary>
        /// Called by Java when a managed subclass overrides getFrameNumber: DoNotTransfer wraps
        /// native__this without taking the reference, which stays Java's, and the virtual property
        /// lets the override supply the value.
        /// </summary>
        private static int n_GetFrameNumber(IntPtr jnienv, IntPtr native__this)
        {
            return GetObject<ReaderResultAggregator>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).FrameNumber;
        }

        public virtual unsafe int FrameNumber
        {
            [Register("getFrameNumber", "()I", "GetGetFrameNumberHandler")]
            get
            {
                // When this object's type is exactly ReaderResultAggregator the call is virtual;
                // for a subclass it is non-virtual, so base.FrameNumber inside an override reaches
                // Java's getFrameNumber instead of looping back into the override.
                return _members.InstanceMethods.InvokeVirtualInt32Method("getFrameNumber.()I", this, null);
            }
        }

        private static Delegate GetGetImageFrameHandler()
        {
            if (cb_getImageFrame == null)
                cb_getImageFrame = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_GetImageFrame));
            return cb_getImageFrame;
        }

        private static IntPtr n_GetImageFrame(IntPtr jnienv, IntPtr native__this)
        {
            // ToLocalJniHandle gives Java a new local reference to the frame returned by the
            // override, which JNI frees once the callback returns.
            return JNIEnv.ToLocalJniHandle(GetObject<ReaderResultAggregator>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).ImageFrame);
        }

        public virtual unsafe Com.Renrino.Dms.Readers.ImageFrame ImageFrame
        {
            [Register("getImageFrame", "()Lcom/renrino/dms/readers/ImageFrame;", "GetGetImageFrameHandler")]
            get
            {
                // TransferLocalRef hands the returned local reference to GetObject, which takes
                // ownership, so the raw handle must not be used again afterwards.
                return GetObject<Com.Renrino.Dms.Readers.ImageFrame>(_members.InstanceMethods.InvokeVirtualObjectMethod("getImageFrame.()Lcom/renrino/dms/readers/ImageFrame;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        private static Delegate GetGetMetadataForAllPayloadsHandler()
        {
            if (cb_getMetadataForAllPayloads == null)
                cb_getMetadataForAllPayloads = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_GetMetadataForAllPayloads));
            return cb_getMetadataForAllPayloads;
        }

        private static IntPtr n_GetMetadataForAllPayloads(IntPtr jnienv, IntPtr native__this)
        {
            // Each map entry links one payload to the list of metadata dictionaries for it; the
            // managed dictionary is turned into a Java Map reference for the caller.
            return JavaDictionary<Com.Renrino.Dms.Payload.Payload, IList<Com.Renrino.Dms.Readers.DataDictionary>>.ToLocalJniHandle(GetObject<ReaderResultAggregator>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).MetadataForAllPayloads);
        }

        public virtual unsafe IDictionary<Com.Renrino.Dms.Payload.Payload, IList<Com.Renrino.Dms.Readers.DataDictionary>> MetadataForAllPayloads
        {
            [Register("getMetadataForAllPayloads", "()Ljava/util/Map;", "GetGetMetadataForAllPayloadsHandler")]
            get
            {
                // The returned java.util.Map is wrapped under the declared key and value types;
                // TransferLocalRef passes its local reference to the wrapper.
                return JavaDictionary<Com.Renrino.Dms.Payload.Payload, IList<Com.Renrino.Dms.Readers.DataDictionary>>.FromJniHandle(_members.InstanceMethods.InvokeVirtualObjectMethod("getMetadataForAllPayloads.()Ljava/util/Map;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        private static Delegate GetGetNewPayloadsHandler()
        {
            if (cb_getNewPayloads == null)
                cb_getNewPayloads = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_GetNewPayloads));
            return cb_getNewPayloads;
        }

        private static IntPtr n_GetNewPayloads(IntPtr jnienv, IntPtr native__this)
        {
            return JavaList<Com.Renrino.Dms.Payload.Payload>.ToLocalJniHandle(GetObject<ReaderResultAggregator>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).NewPayloads);
        }

        /// <summary>
        /// Reads Java's getNewPayloads, a separate method from getPayloads; both return a
        /// java.util.List of Payload and each access makes a fresh JNI call.
        /// </summary>
        public virtual unsafe IList<Com.Renrino.Dms.Payload.Payload> NewPayloads
        {
            [Register("getNewPayloads", "()Ljava/util/List;", "GetGetNewPayloadsHandler")]
            get
            {
                return JavaList<Com.Renrino.Dms.Payload.Payload>.FromJniHandle(_members.InstanceMethods.InvokeVirtualObjectMethod("getNewPayloads.()Ljava/util/List;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        private static Delegate GetGetPayloadsHandler()
        {
            if (cb_getPayloads == null)
                cb_getPayloads = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_GetPayloads));
            return cb_getPayloads;
        }

        private static IntPtr n_GetPayloads(IntPtr jnienv, IntPtr native__this)
        {
            return JavaList<Com.Renrino.Dms.Payload.Payload>.ToLocalJniHandle(GetObject<ReaderResultAggregator>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).Payloads);
        }

        public virtual unsafe IList<Com.Renrino.Dms.Payload.Payload> Payloads
        {
            [Register("getPayloads", "()Ljava/util/List;", "GetGetPayloadsHandler")]
            get
            {
                return JavaList<Com.Renrino.Dms.Payload.Payload>.FromJniHandle(_members.InstanceMethods.InvokeVirtualObjectMethod("getPayloads.()Ljava/util/List;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        private static Delegate GetGetSymbologiesProcessedHandler()
        {
            if (cb_getSymbologiesProcessed == null)
                cb_getSymbologiesProcessed = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, int>(n_GetSymbologiesProcessed));
            return cb_getSymbologiesProcessed;
        }

        private static int n_GetSymbologiesProcessed(IntPtr jnienv, IntPtr native__this)
        {
            return GetObject<ReaderResultAggregator>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).SymbologiesProcessed;
        }

        /// <summary>
        /// Read from Java on every access; no count is kept on the managed side.
        /// </summary>
        public virtual unsafe int SymbologiesProcessed
        {
            [Register("getSymbologiesProcessed", "()I", "GetGetSymbologiesProcessedHandler")]
            get
            {
                return _members.InstanceMethods.InvokeVirtualInt32Method("getSymbologiesProcessed.()I", this, null);
            }
        }

        private static Delegate GetA_Lcom_velnevio_payload_Payload_Lcom_velnevio_readers_DataDictionary_ZHandler()
        {
            if (cb_a_Lcom_velnevio_payload_Payload_Lcom_velnevio_readers_DataDictionary_Z == null)
                cb_a_Lcom_velnevio_payload_Payload_Lcom_velnevio_readers_DataDictionary_Z = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr, IntPtr, bool>(n_A_Lcom_velnevio_payload_Payload_Lcom_velnevio_readers_DataDictionary_Z));
            return cb_a_Lcom_velnevio_payload_Payload_Lcom_velnevio_readers_DataDictionary_Z;
        }

        /// <summary>
        /// Both object arguments are wrapped with DoNotTransfer because Java still owns those
        /// references; p2 arrives already as a managed bool.
        /// </summary>
        private static void n_A_Lcom_velnevio_payload_Payload_Lcom_velnevio_readers_DataDictionary_Z(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, bool p2)
        {
            ReaderResultAggregator self = GetObject<ReaderResultAggregator>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            Com.Renrino.Dms.Payload.Payload payload = GetObject<Com.Renrino.Dms.Payload.Payload>(native_p0, JniHandleOwnership.DoNotTransfer);
            Com.Renrino.Dms.Readers.DataDictionary dictionary = GetObject<Com.Renrino.Dms.Readers.DataDictionary>(native_p1, JniHandleOwnership.DoNotTransfer);
            self.A(payload, dictionary, p2);
        }

        /// <summary>
        /// Forwards to Java method a with this descriptor; a null payload or dictionary is sent as
        /// a null Java reference (IntPtr.Zero).
        /// </summary>
        [Register("a", "(Lcom/renrino/dms/payload/Payload;Lcom/renrino/dms/readers/DataDictionary;Z)V", "GetA_Lcom_velnevio_payload_Payload_Lcom_velnevio_readers_DataDictionary_ZHandler")]
        public virtual unsafe void A(Com.Renrino.Dms.Payload.Payload p0, Com.Renrino.Dms.Readers.DataDictionary p1, bool p2)
        {
            // The argument array lives on the stack and is valid only inside this method, which
            // the synchronous Invoke call stays within.
            JniArgumentValue* args = stackalloc JniArgumentValue[3];
            args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
            args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : p1.Handle);
            args[2] = new JniArgumentValue(p2);
            _members.InstanceMethods.InvokeVirtualVoidMethod("a.(Lcom/renrino/dms/payload/Payload;Lcom/renrino/dms/readers/DataDictionary;Z)V", this, args);
        }

        private static Delegate GetA_IHandler()
        {
            if (cb_a_I == null)
                cb_a_I = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, int>(n_A_I));
            return cb_a_I;
        }

        private static void n_A_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            GetObject<ReaderResultAggregator>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).A(p0);
        }

        /// <summary>
        /// Java overloads named a are told apart only by these descriptors, so each managed
        /// overload must keep its exact signature string and connector name.
        /// </summary>
        [Register("a", "(I)V", "GetA_IHandler")]
        public virtual unsafe void A(int p0)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(p0);
            _members.InstanceMethods.InvokeVirtualVoidMethod("a.(I)V", this, args);
        }

        private static Delegate GetA_ILcom_renrino_capture_camera_ImageData_Handler()
        {
            if (cb_a_ILcom_renrino_capture_camera_ImageData_ == null)
                cb_a_ILcom_renrino_capture_camera_ImageData_ = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, int, IntPtr>(n_A_ILcom_renrino_capture_camera_ImageData_));
            return cb_a_ILcom_renrino_capture_camera_ImageData_;
        }

        private static void n_A_ILcom_renrino_capture_camera_ImageData_(IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
        {
            ReaderResultAggregator self = GetObject<ReaderResultAggregator>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            Com.Renrino.Capture.Camera.ImageData imageData = GetObject<Com.Renrino.Capture.Camera.ImageData>(native_p1, JniHandleOwnership.DoNotTransfer);
            self.A(p0, imageData);
        }

        /// <summary>
        /// A null ImageData is passed as a null reference; p0 goes to Java unchanged as a jint.
        /// </summary>
        [Register("a", "(ILcom/renrino/capture/camera/ImageData;)V", "GetA_ILcom_renrino_capture_camera_ImageData_Handler")]
        public virtual unsafe void A(int p0, Com.Renrino.Capture.Camera.ImageData p1)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[2];
            args[0] = new JniArgumentValue(p0);
            args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : p1.Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod("a.(ILcom/renrino/capture/camera/ImageData;)V", this, args);
        }

        private static Delegate GetB_IHandler()
        {
            if (cb_b_I == null)
                cb_b_I = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, int>(n_B_I));
            return cb_b_I;
        }

        private static void n_B_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            GetObject<ReaderResultAggregator>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).B(p0);
        }

        /// <summary>
        /// Forwards p0 unchanged to Java method b with descriptor (I)V.
        /// </summary>
        [Register("b", "(I)V", "GetB_IHandler")]
        public virtual unsafe void B(int p0)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(p0);
            _members.InstanceMethods.InvokeVirtualVoidMethod("b.(I)V", this, args);
        }

        private static Delegate GetGetMetadata_Lcom_velnevio_payload_Payload_Handler()
        {
            if (cb_getMetadata_Lcom_velnevio_payload_Payload_ == null)
                cb_getMetadata_Lcom_velnevio_payload_Payload_ = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr, IntPtr>(n_GetMetadata_Lcom_velnevio_payload_Payload_));
            return cb_getMetadata_Lcom_velnevio_payload_Payload_;
        }

        /// <summary>
        /// Resolves the managed peer and payload without taking their references, then converts the
        /// list the override returns into a Java List local reference.
        /// </summary>
        private static IntPtr n_GetMetadata_Lcom_velnevio_payload_Payload_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            ReaderResultAggregator self = GetObject<ReaderResultAggregator>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            Com.Renrino.Dms.Payload.Payload payload = GetObject<Com.Renrino.Dms.Payload.Payload>(native_p0, JniHandleOwnership.DoNotTransfer);
            return JavaList<Com.Renrino.Dms.Readers.DataDictionary>.ToLocalJniHandle(self.GetMetadata(payload));
        }

        [Register("getMetadata", "(Lcom/renrino/dms/payload/Payload;)Ljava/util/List;", "GetGetMetadata_Lcom_velnevio_payload_Payload_Handler")]
        public virtual unsafe IList<Com.Renrino.Dms.Readers.DataDictionary> GetMetadata(Com.Renrino.Dms.Payload.Payload p0)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
            // The Java List result is wrapped as an IList of DataDictionary, with the local
            // reference's ownership passed to the wrapper; a null p0 is sent as a null reference.
            return JavaList<Com.Renrino.Dms.Readers.DataDictionary>.FromJniHandle(_members.InstanceMethods.InvokeVirtualObjectMethod("getMetadata.(Lcom/renrino/dms/payload/Payload;)Ljava/util/List;", this, args).Handle, JniHandleOwnership.TransferLocalRef);
        }
    }
}
