/*
 * Exposes Java classes of a reading library to C# by forwarding every field access, constructor
 * and method call through JNI to a Java peer object. Each wrapper keeps one static member table
 * keyed by its Java class name, and it finds fields and methods by name plus JNI type signature.
 * The result and payload holders read and write Java instance fields directly. The reader wrappers
 * create Java objects and dispatch calls on them, and each overridable method also registers a
 * callback so Java can call back into a managed subclass. Byte buffers are copied into new Java
 * arrays before a call and copied back afterwards, so changes made on either side reach the
 * caller.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Renrino.Dms.Internal.Readers
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.renrino.dms.internal.readers']/class[@name='NativeRenrinoResult']"
	[Register ("com/renrino/dms/internal/readers/NativeRenrinoResult", DoNotGenerateAcw=true)]
	public class NativeRenrinoResult : Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.renrino.dms.internal.readers']/class[@name='NativeRenrinoResult']/field[@name='mCenterX']"
		[Register ("mCenterX")]
		public int MCenterX {
			// Reads the Java int field through JNI on every access and caches nothing on the
			// managed side, so a value written by Java code shows on the next read. The ".I"
			// suffix is the JNI descriptor for int, and it must match the Java field's type or the
			// field lookup fails.
			get { return _members.InstanceFields.GetInt32Value ("mCenterX.I", this); }
			// Writes straight into the Java object, so Java code sees the change at once.
			set { _members.InstanceFields.SetValue ("mCenterX.I", this, value); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renrino.dms.internal.readers']/class[@name='NativeRenrinoResult']/field[@name='mCenterY']"
		[Register ("mCenterY")]
		public int MCenterY {
			// Pairs with the X field above. Each property access is its own JNI call, so reading
			// both coordinates crosses into Java twice.
			get { return _members.InstanceFields.GetInt32Value ("mCenterY.I", this); }
			set { _members.InstanceFields.SetValue ("mCenterY.I", this, value); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renrino.dms.internal.readers']/class[@name='NativeRenrinoResult']/field[@name='mCoarseScale']"
		[Register ("mCoarseScale")]
		public int MCoarseScale {
			// This scale is an int, unlike the float fine scale below. The ".I" suffix and the
			// property type int must change together.
			get { return _members.InstanceFields.GetInt32Value ("mCoarseScale.I", this); }
			set { _members.InstanceFields.SetValue ("mCoarseScale.I", this, value); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renrino.dms.internal.readers']/class[@name='NativeRenrinoResult']/field[@name='mDecoderName']"
		[Register ("mDecoderName")]
		public string MDecoderName {
			// GetObjectValue yields a local JNI reference to the Java string. GetString with
			// TransferLocalRef converts it to a managed string and releases that reference, so
			// repeated reads do not pile up local references.
			get { return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("mDecoderName.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef); }
			set {
				// NewString makes a temporary Java copy of the managed text and returns it as a
				// local reference.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					// The Java field holds its own reference to the string, so the local one is no
					// longer needed after this store.
					_members.InstanceFields.SetValue ("mDecoderName.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					// Runs even when the store throws, so the local reference table does not fill
					// up when the setter is called many times within one native frame.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renrino.dms.internal.readers']/class[@name='NativeRenrinoResult']/field[@name='mFineLocationX']"
		[Register ("mFineLocationX")]
		public int MFineLocationX {
			// Fine X position, kept apart from the center fields and also read as a Java int
			// through ".I".
			get { return _members.InstanceFields.GetInt32Value ("mFineLocationX.I", this); }
			set { _members.InstanceFields.SetValue ("mFineLocationX.I", this, value); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renrino.dms.internal.readers']/class[@name='NativeRenrinoResult']/field[@name='mFineLocationY']"
		[Register ("mFineLocationY")]
		public int MFineLocationY {
			// Y counterpart of the fine X position, with the same int access.
			get { return _members.InstanceFields.GetInt32Value ("mFineLocationY.I", this); }
			set { _members.InstanceFields.SetValue ("mFineLocationY.I", this, value); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renrino.dms.internal.readers']/class[@name='NativeRenrinoResult']/field[@name='mFineScale']"
		[Register ("mFineScale")]
		public float MFineScale {
			// ".F" is the JNI float descriptor and GetSingleValue is the matching accessor.
			// Changing the type to double would also need ".D" and GetDoubleValue.
			get { return _members.InstanceFields.GetSingleValue ("mFineScale.F", this); }
			set { _members.InstanceFields.SetValue ("mFineScale.F", this, value); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renrino.dms.internal.readers']/class[@name='NativeRenrinoResult']/field[@name='mFrameIndex']"
		[Register ("mFrameIndex")]
		public long MFrameIndex {
			// ".J" is the JNI descriptor for a Java long, which maps to the 64-bit C# long, so
			// frame counts beyond the int range survive the round trip.
			get { return _members.InstanceFields.GetInt64Value ("mFrameIndex.J", this); }
			set { _members.InstanceFields.SetValue ("mFrameIndex.J", this, value); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renrino.dms.internal.readers']/class[@name='NativeRenrinoResult']/field[@name='mIsPrivate']"
		[Register ("mIsPrivate")]
		public int MIsPrivate {
			// Stored as a Java int, not a boolean, so callers compare it against numbers rather
			// than true or false.
			get { return _members.InstanceFields.GetInt32Value ("mIsPrivate.I", this); }
			set { _members.InstanceFields.SetValue ("mIsPrivate.I", this, value); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renrino.dms.internal.readers']/class[@name='NativeRenrinoResult']/field[@name='mPayloadPath']"
		[Register ("mPayloadPath")]
		public string MPayloadPath {
			// Handles the string like the decoder name does: GetString releases the local
			// reference that the field read returned.
			get { return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("mPayloadPath.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef); }
			set {
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("mPayloadPath.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					// Deleting the local reference frees only this temporary. The string stays
					// alive through the Java field.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renrino.dms.internal.readers']/class[@name='NativeRenrinoResult']/field[@name='mRotation']"
		[Register ("mRotation")]
		public float MRotation {
			// Float field, read and written through the ".F" descriptor like the fine scale.
			get { return _members.InstanceFields.GetSingleValue ("mRotation.F", this); }
			set { _members.InstanceFields.SetValue ("mRotation.F", this, value); }
		}

		/// <summary>
		/// Raw JNI class handle of the Java type, for code in this assembly that calls JNI
		/// functions directly on the class.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the shared table to the base class, so field and method lookups resolve against
		/// this Java class and not a parent's.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Java class this wrapper is bound to. It comes from the shared member table, so the class
		/// is looked up once per type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed type paired with that Java class. Both thresholds come from the same table,
		/// which keeps them consistent.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when Java hands back an existing object. The wrapper adopts the given reference
		/// instead of creating a new Java instance, and transfer says who owns that reference.
		/// </summary>
		protected NativeRenrinoResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// One table per class that caches the Java class reference and each field and method ID on
		/// first use, keyed by strings such as "mCenterX.I". A typo in any such string fails only
		/// when that member is first touched.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renrino/dms/internal/readers/NativeRenrinoResult", typeof (NativeRenrinoResult));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.renrino.dms.internal.readers']/class[@name='NativeRenrinoResult']/constructor[@name='NativeRenrinoResult' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe NativeRenrinoResult () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java object is already attached to this wrapper. Creating
			// another would orphan it, so construction stops here.
			if (Handle != IntPtr.Zero)
				return;

			// Allocates the Java object for GetType(), the runtime type, so a managed subclass
			// gets its own Java peer class rather than this base class.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// The wrapper takes over the new local reference and keeps the Java object alive from
			// here on.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Completes construction with the "()V" no-argument constructor. Together with
			// StartCreateInstance it covers both a plain instance and a managed subclass, and it
			// needs the handle set just above.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

	}
}

namespace Com.Renrino.Dms.Internal.Readers.Imagereader {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.renrino.dms.internal.readers.imagereader']/class[@name='ReaderRenrino']"
	[global::Android.Runtime.Register ("com/renrino/dms/internal/readers/imagereader/ReaderRenrino", DoNotGenerateAcw=true)]
	public class ReaderRenrino : global::Java.Lang.Object {

		/// <summary>
		/// Member table for the image reader class. Its constructor and method IDs are all found
		/// here by signature.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renrino/dms/internal/readers/imagereader/ReaderRenrino", typeof (ReaderRenrino));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Adopts an existing Java reader handed back by Java instead of constructing a new one.
		/// </summary>
		protected ReaderRenrino (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}


		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.renrino.dms.internal.readers.imagereader']/class[@name='ReaderRenrino']/constructor[@name='ReaderRenrino' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='com.renrino.dms.readers.ReaderOptions'] and parameter[3][@type='boolean']]"
		[Register (".ctor", "(ILcom/renrino/dms/readers/ReaderOptions;Z)V", "")]
		public unsafe ReaderRenrino (int p0, global::Com.Renrino.Dms.Readers.ReaderOptions p1, bool p2) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips Java construction when a peer already exists, as in the result holder's
			// constructor.
			if (Handle != IntPtr.Zero)
				return;

			// stackalloc keeps the three JNI arguments on the stack for this call only, so they
			// need no freeing.
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
			__args [0] = new JniArgumentValue (p0);
			// A null options object reaches Java as a null reference. No managed check is made, so
			// the Java constructor's own handling of null applies.
			__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			// The descriptor "(ILcom/.../ReaderOptions;Z)V" lists int, options object and boolean
			// in the same order as these three slots, and the two must stay aligned.
			__args [2] = new JniArgumentValue (p2);
			// Both creation steps receive the same argument block, so the Java constructor gets
			// identical values whichever path creates the object.
			var __r = _members.InstanceMethods.StartCreateInstance ("(ILcom/renrino/dms/readers/ReaderOptions;Z)V", GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(ILcom/renrino/dms/readers/ReaderOptions;Z)V", this, __args);
		}

		/// <summary>
		/// Cached delegate for Java-to-managed calls of "a". A static field keeps it reachable for
		/// as long as native code may call it.
		/// </summary>
		static Delegate cb_a_Lcom_velnevio_internal_ReaderResultAggregator_Lcom_renrino_capture_camera_ImageData_IZ;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on A. The runtime calls it when a managed subclass
		/// overrides A, to bind the Java native method to the static bridge below.
		/// </summary>
		static Delegate GetA_Lcom_velnevio_internal_ReaderResultAggregator_Lcom_renrino_capture_camera_ImageData_IZHandler ()
		{
			// Created lazily. JNINativeWrapper.CreateDelegate wraps the bridge so that a managed
			// exception goes to the runtime's handler instead of unwinding through native frames.
			if (cb_a_Lcom_velnevio_internal_ReaderResultAggregator_Lcom_renrino_capture_camera_ImageData_IZ == null)
				cb_a_Lcom_velnevio_internal_ReaderResultAggregator_Lcom_renrino_capture_camera_ImageData_IZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, int, bool>) n_A_Lcom_velnevio_internal_ReaderResultAggregator_Lcom_renrino_capture_camera_ImageData_IZ);
			return cb_a_Lcom_velnevio_internal_ReaderResultAggregator_Lcom_renrino_capture_camera_ImageData_IZ;
		}

		/// <summary>
		/// Entry point when Java calls "a" on an object whose managed class overrides A. It turns
		/// raw handles into wrappers and makes the virtual call.
		/// </summary>
		static void n_A_Lcom_velnevio_internal_ReaderResultAggregator_Lcom_renrino_capture_camera_ImageData_IZ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2, bool p3)
		{
			// DoNotTransfer is used because JNI arguments are local references owned by the
			// calling Java frame, and the wrappers must not release them.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Internal.Readers.Imagereader.ReaderRenrino> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Internal.ReaderResultAggregator> (native_p0, JniHandleOwnership.DoNotTransfer);
			var p1 = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.ImageData> (native_p1, JniHandleOwnership.DoNotTransfer);
			// Virtual dispatch reaches the managed override. If that override calls base.A, the
			// call goes back to Java non-virtually and does not re-enter this bridge.
			__this.A (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.internal.readers.imagereader']/class[@name='ReaderRenrino']/method[@name='a' and count(parameter)=4 and parameter[1][@type='com.renrino.dms.internal.ReaderResultAggregator'] and parameter[2][@type='com.renrino.capture.camera.ImageData'] and parameter[3][@type='int'] and parameter[4][@type='boolean']]"
		[Register ("a", "(Lcom/renrino/dms/internal/ReaderResultAggregator;Lcom/renrino/capture/camera/ImageData;IZ)V", "GetA_Lcom_velnevio_internal_ReaderResultAggregator_Lcom_renrino_capture_camera_ImageData_IZHandler")]
		protected virtual unsafe void A (global::Com.Renrino.Dms.Internal.ReaderResultAggregator p0, global::Com.Renrino.Capture.Camera.ImageData p1, int p2, bool p3)
		{
			// Key into the member table: the Java method name, a dot, then its JNI signature. The
			// method ID is resolved on the first call and reused after that.
			const string __id = "a.(Lcom/renrino/dms/internal/ReaderResultAggregator;Lcom/renrino/capture/camera/ImageData;IZ)V";
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [4];
			// Null wrappers become JNI null references, with no managed-side check.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			__args [2] = new JniArgumentValue (p2);
			__args [3] = new JniArgumentValue (p3);
			// Calls the Java method virtually when this object is exactly this class, and
			// non-virtually when it belongs to a managed subclass. This lets a C# override of A
			// call base without recursing.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.internal.readers.imagereader']/class[@name='ReaderRenrino']/method[@name='e' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("e", "(I)Z", "")]
		public static unsafe bool E (int p0)
		{
			// Static call: it needs no instance, and the ID comes from the static half of the
			// member table.
			const string __id = "e.(I)Z";
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// Returns the Java boolean unchanged. A Java exception raised by the call surfaces as
			// a managed exception.
			var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
			return __rm;
		}

	}
}

namespace Com.Renrino.Dms.Internal.Readers.Barcodereader {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.renrino.dms.internal.readers.barcodereader']/class[@name='ReaderBarcode']"
	[global::Android.Runtime.Register ("com/renrino/dms/internal/readers/barcodereader/ReaderBarcode", DoNotGenerateAcw=true)]
	public class ReaderBarcode : global::Java.Lang.Object {

		/// <summary>
		/// Separate table for the barcode reader class. Its members mirror the image reader's, but
		/// their IDs are resolved against this Java class and cannot be shared.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renrino/dms/internal/readers/barcodereader/ReaderBarcode", typeof (ReaderBarcode));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Adopts an existing Java barcode reader without running a Java constructor.
		/// </summary>
		protected ReaderBarcode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}


		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.renrino.dms.internal.readers.barcodereader']/class[@name='ReaderBarcode']/constructor[@name='ReaderBarcode' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='com.renrino.dms.readers.ReaderOptions'] and parameter[3][@type='boolean']]"
		[Register (".ctor", "(ILcom/renrino/dms/readers/ReaderOptions;Z)V", "")]
		public unsafe ReaderBarcode (int p0, global::Com.Renrino.Dms.Readers.ReaderOptions p1, bool p2) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when a Java object is already attached, so no second instance is made.
			if (Handle != IntPtr.Zero)
				return;

			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
			__args [0] = new JniArgumentValue (p0);
			// Passes the options by handle. A null options object becomes a JNI null.
			__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			__args [2] = new JniArgumentValue (p2);
			// The signature string appears literally in both creation steps. A change to the Java
			// constructor means updating both copies and the Register attribute.
			var __r = _members.InstanceMethods.StartCreateInstance ("(ILcom/renrino/dms/readers/ReaderOptions;Z)V", GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(ILcom/renrino/dms/readers/ReaderOptions;Z)V", this, __args);
		}

		/// <summary>
		/// Holds the bridge delegate for overrides of A in this class, apart from the image
		/// reader's cache of the same name.
		/// </summary>
		static Delegate cb_a_Lcom_velnevio_internal_ReaderResultAggregator_Lcom_renrino_capture_camera_ImageData_IZ;
#pragma warning disable 0169
		static Delegate GetA_Lcom_velnevio_internal_ReaderResultAggregator_Lcom_renrino_capture_camera_ImageData_IZHandler ()
		{
			// Checked without a lock. Two threads may each create a delegate, and either one works
			// because both wrap the same static bridge.
			if (cb_a_Lcom_velnevio_internal_ReaderResultAggregator_Lcom_renrino_capture_camera_ImageData_IZ == null)
				cb_a_Lcom_velnevio_internal_ReaderResultAggregator_Lcom_renrino_capture_camera_ImageData_IZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, int, bool>) n_A_Lcom_velnevio_internal_ReaderResultAggregator_Lcom_renrino_capture_camera_ImageData_IZ);
			return cb_a_Lcom_velnevio_internal_ReaderResultAggregator_Lcom_renrino_capture_camera_ImageData_IZ;
		}

		/// <summary>
		/// Java-side entry for "a" on a managed subclass of this reader. It converts the two object
		/// handles and leaves the int and boolean unchanged.
		/// </summary>
		static void n_A_Lcom_velnevio_internal_ReaderResultAggregator_Lcom_renrino_capture_camera_ImageData_IZ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2, bool p3)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Internal.Readers.Barcodereader.ReaderBarcode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Internal.ReaderResultAggregator> (native_p0, JniHandleOwnership.DoNotTransfer);
			var p1 = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.ImageData> (native_p1, JniHandleOwnership.DoNotTransfer);
			// Forwards to the managed override through normal virtual dispatch.
			__this.A (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.internal.readers.barcodereader']/class[@name='ReaderBarcode']/method[@name='a' and count(parameter)=4 and parameter[1][@type='com.renrino.dms.internal.ReaderResultAggregator'] and parameter[2][@type='com.renrino.capture.camera.ImageData'] and parameter[3][@type='int'] and parameter[4][@type='boolean']]"
		[Register ("a", "(Lcom/renrino/dms/internal/ReaderResultAggregator;Lcom/renrino/capture/camera/ImageData;IZ)V", "GetA_Lcom_velnevio_internal_ReaderResultAggregator_Lcom_renrino_capture_camera_ImageData_IZHandler")]
		protected virtual unsafe void A (global::Com.Renrino.Dms.Internal.ReaderResultAggregator p0, global::Com.Renrino.Capture.Camera.ImageData p1, int p2, bool p3)
		{
			// Member key made of the name plus JNI signature. It must match the Register attribute
			// exactly, or the lookup fails at call time.
			const string __id = "a.(Lcom/renrino/dms/internal/ReaderResultAggregator;Lcom/renrino/capture/camera/ImageData;IZ)V";
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [4];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			__args [2] = new JniArgumentValue (p2);
			__args [3] = new JniArgumentValue (p3);
			// Chooses virtual or non-virtual Java dispatch by the runtime type, as in the image
			// reader.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.internal.readers.barcodereader']/class[@name='ReaderBarcode']/method[@name='e' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("e", "(I)Z", "")]
		public static unsafe bool E (int p0)
		{
			// Static Java method, looked up once by "e.(I)Z" and reused.
			const string __id = "e.(I)Z";
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// The Java boolean comes back directly, with no conversion.
			var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
			return __rm;
		}

	}
}

namespace Com.Renrino.Dms.Internal.Readers.Audioreader {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.renrino.dms.internal.readers.audioreader']/class[@name='AudioNative']"
	[global::Android.Runtime.Register ("com/renrino/dms/internal/readers/audioreader/AudioNative", DoNotGenerateAcw=true)]
	public class AudioNative : global::Java.Lang.Object {

		/// <summary>
		/// Member table for the audio class, shared by its two constructors and all of its methods.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renrino/dms/internal/readers/audioreader/AudioNative", typeof (AudioNative));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Adopts an existing Java audio object by handle.
		/// </summary>
		protected AudioNative (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}


		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.renrino.dms.internal.readers.audioreader']/class[@name='AudioNative']/constructor[@name='AudioNative' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register (".ctor", "(Z)V", "")]
		public unsafe AudioNative (bool p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// An existing peer means the Java object was already created, so nothing more is done.
			if (Handle != IntPtr.Zero)
				return;

			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			// Fills the single boolean slot that "(Z)V" describes.
			__args [0] = new JniArgumentValue (p0);
			var __r = _members.InstanceMethods.StartCreateInstance ("(Z)V", GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Z)V", this, __args);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.renrino.dms.internal.readers.audioreader']/class[@name='AudioNative']/constructor[@name='AudioNative' and count(parameter)=1 and parameter[1][@type='com.renrino.dms.readers.ResultListener']]"
		[Register (".ctor", "(Lcom/renrino/dms/readers/ResultListener;)V", "")]
		public unsafe AudioNative (global::Com.Renrino.Dms.Readers.IResultListener p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// C# overload resolution between this constructor and the boolean one picks the Java
			// constructor, each with its own signature string.
			if (Handle != IntPtr.Zero)
				return;

			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			// The listener goes to Java by handle. A null listener becomes a JNI null reference.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/renrino/dms/readers/ResultListener;)V", GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Finishes construction with the listener signature, matching the string passed to
			// StartCreateInstance.
			_members.InstanceMethods.FinishCreateInstance ("(Lcom/renrino/dms/readers/ResultListener;)V", this, __args);
		}

		/// <summary>
		/// Delegate cache for the parameterless "a". It is separate from the byte-array overload,
		/// which has a different JNI signature.
		/// </summary>
		static Delegate cb_a;
#pragma warning disable 0169
		static Delegate GetAHandler ()
		{
			if (cb_a == null)
				cb_a = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_A);
			return cb_a;
		}

		/// <summary>
		/// Bridge that Java calls for "a()" when a managed subclass overrides A(). It only resolves
		/// the wrapper for the calling object.
		/// </summary>
		static void n_A (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Internal.Readers.Audioreader.AudioNative> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.A ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.internal.readers.audioreader']/class[@name='AudioNative']/method[@name='a' and count(parameter)=0]"
		[Register ("a", "()V", "GetAHandler")]
		public virtual unsafe void A ()
		{
			// The "()V" signature tells this overload apart from the byte-array "a" in the member
			// table.
			const string __id = "a.()V";
			// A null argument array is passed because the Java method takes no parameters.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Delegate cache for the byte-array overload of "a".
		/// </summary>
		static Delegate cb_a_arrayBI;
#pragma warning disable 0169
		static Delegate GetA_arrayBIHandler ()
		{
			if (cb_a_arrayBI == null)
				cb_a_arrayBI = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_A_arrayBI);
			return cb_a_arrayBI;
		}

		/// <summary>
		/// Bridge for "a([BI)" into a managed override. The Java array is copied into a new managed
		/// array for the call.
		/// </summary>
		static void n_A_arrayBI (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Internal.Readers.Audioreader.AudioNative> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetArray makes a managed copy. Writes by the override go to this copy, not to the
			// Java array.
			byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.A (p0, p1);
			// Copies the managed array back into the Java array so the Java caller sees what the
			// override wrote.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.internal.readers.audioreader']/class[@name='AudioNative']/method[@name='a' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='int']]"
		[Register ("a", "([BI)V", "GetA_arrayBIHandler")]
		public virtual unsafe void A (byte[] p0, int p1)
		{
			const string __id = "a.([BI)V";
			// NewArray copies the managed buffer into a new Java array. For a 2048-byte buffer,
			// the call runs on a Java byte[2048], and all 2048 bytes are then copied back into p0,
			// so each call copies the buffer twice.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				// The Java array is passed by its local reference. The int goes as a plain value.
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Copy-back and release are skipped when no managed buffer was given.
				if (p0 != null) {
					// Sits in finally, so bytes the Java side changed reach the caller's array
					// even if the call threw.
					JNIEnv.CopyArray (native_p0, p0);
					// Frees the temporary Java array. The managed array stays the caller's.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// Delegate cache for the parameterless "b".
		/// </summary>
		static Delegate cb_b;
#pragma warning disable 0169
		static Delegate GetBHandler ()
		{
			if (cb_b == null)
				cb_b = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_B);
			return cb_b;
		}

		/// <summary>
		/// Bridge that Java calls for "b()" on a managed subclass.
		/// </summary>
		static void n_B (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Internal.Readers.Audioreader.AudioNative> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.B ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.internal.readers.audioreader']/class[@name='AudioNative']/method[@name='b' and count(parameter)=0]"
		[Register ("b", "()V", "GetBHandler")]
		public virtual unsafe void B ()
		{
			// Keyed by "b.()V", which is distinct from the byte-array "b" that returns a result
			// object.
			const string __id = "b.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Delegate cache for the byte-array "b". A Func is used because this bridge returns a
		/// handle to Java.
		/// </summary>
		static Delegate cb_b_arrayBI;
#pragma warning disable 0169
		static Delegate GetB_arrayBIHandler ()
		{
			if (cb_b_arrayBI == null)
				cb_b_arrayBI = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, IntPtr>) n_B_arrayBI);
			return cb_b_arrayBI;
		}

		/// <summary>
		/// Bridge for "b([BI)" into a managed override. It returns a JNI handle to the override's
		/// result.
		/// </summary>
		static IntPtr n_B_arrayBI (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Internal.Readers.Audioreader.AudioNative> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Gives the override a managed copy of the Java buffer.
			byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// ToLocalJniHandle gives Java a new local reference to the result, and the Java caller
			// then owns it. The conversion happens before the buffer copy-back.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.B (p0, p1));
			// Pushes the override's buffer writes back to the Java array.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			// A null result from the override reaches Java as a null handle.
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.internal.readers.audioreader']/class[@name='AudioNative']/method[@name='b' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='int']]"
		[Register ("b", "([BI)Lcom/renrino/dms/readers/ReaderResult;", "GetB_arrayBIHandler")]
		public virtual unsafe global::Com.Renrino.Dms.Readers.IReaderResult B (byte[] p0, int p1)
		{
			// The signature's return part, "Lcom/renrino/dms/readers/ReaderResult;", tells the
			// member table to expect an object.
			const string __id = "b.([BI)Lcom/renrino/dms/readers/ReaderResult;";
			// Copies the caller's buffer into a new Java array, as in the byte-array "a".
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				// Object-returning virtual call. The result arrives as a local reference.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// TransferLocalRef lets the returned wrapper take over the call's local reference.
				// A null Java result gives a null wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.IReaderResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs after the return value is built, so the result wrapper is complete before
				// the buffer is copied back.
				if (p0 != null) {
					// Copies Java-side changes into p0 whether the call returned normally or
					// threw.
					JNIEnv.CopyArray (native_p0, p0);
					// Releases the temporary Java array after the copy-back.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// Delegate cache for "c". Like A() and B(), it has a bridge so Java can reach a managed
		/// override.
		/// </summary>
		static Delegate cb_c;
#pragma warning disable 0169
		static Delegate GetCHandler ()
		{
			if (cb_c == null)
				cb_c = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_C);
			return cb_c;
		}

		/// <summary>
		/// Bridge that Java calls for "c()" on a managed subclass.
		/// </summary>
		static void n_C (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Internal.Readers.Audioreader.AudioNative> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.C ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.internal.readers.audioreader']/class[@name='AudioNative']/method[@name='c' and count(parameter)=0]"
		[Register ("c", "()V", "GetCHandler")]
		public virtual unsafe void C ()
		{
			// Calls the Java "c" with no arguments, choosing virtual or non-virtual dispatch by
			// the runtime type.
			const string __id = "c.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

	}
}

namespace Com.Renrino.Dms.Internal.Payload {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.renrino.dms.internal.payload']/class[@name='DataBarInfo']"
	[Register ("com/renrino/dms/internal/payload/DataBarInfo", DoNotGenerateAcw=true)]
	public class DataBarInfo : Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.renrino.dms.internal.payload']/class[@name='DataBarInfo']/field[@name='AI']"
		[Register ("AI")]
		public string Ai {
			// Reads the Java field "AI" directly, bypassing the getAI getter below. A Java
			// override of getAI does not change this value.
			get { return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("AI.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef); }
			set {
				// Temporary Java copy of the text, released in the finally below once the field
				// holds it.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("AI.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					// Runs even if the store fails, so the local reference is always freed.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renrino.dms.internal.payload']/class[@name='DataBarInfo']/field[@name='Description']"
		[Register ("Description")]
		public string Description {
			// Direct field read like Ai. The local reference is released by GetString.
			get { return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("Description.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef); }
			set {
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					// Stores into the Java field "Description". There is no getter in this class,
					// so this field is the only way to reach it.
					_members.InstanceFields.SetValue ("Description.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					// Frees only the temporary. The field keeps the string.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// JNI class handle of the payload type, taken from the shared table.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Adopts an existing Java payload object. This class exposes no public constructor, so
		/// wrappers are obtained this way.
		/// </summary>
		protected DataBarInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Member table for the payload class, used for both the direct field access and the getter
		/// calls.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renrino/dms/internal/payload/DataBarInfo", typeof (DataBarInfo));

		/// <summary>
		/// Delegate cache for the getAI bridge.
		/// </summary>
		static Delegate cb_getAI;
#pragma warning disable 0169
		static Delegate GetGetAIHandler ()
		{
			if (cb_getAI == null)
				cb_getAI = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAI);
			return cb_getAI;
		}

		/// <summary>
		/// Bridge that Java calls for getAI on a managed subclass.
		/// </summary>
		static IntPtr n_GetAI (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Internal.Payload.DataBarInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns a new Java string as a local reference made from the override's result, and
			// Java takes ownership of it.
			return JNIEnv.NewString (__this.AI);
		}
#pragma warning restore 0169

		/// <summary>
		/// Separate from Ai: this goes through the virtual Java getter getAI, so overrides on
		/// either side apply, while Ai reads the field directly.
		/// </summary>
		public virtual unsafe string AI {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.internal.payload']/class[@name='DataBarInfo']/method[@name='getAI' and count(parameter)=0]"
			[Register ("getAI", "()Ljava/lang/String;", "GetGetAIHandler")]
			get {
				// Calls getAI and converts the returned Java string, releasing its local
				// reference.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getAI.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for the getValue bridge.
		/// </summary>
		static Delegate cb_getValue;
#pragma warning disable 0169
		static Delegate GetGetValueHandler ()
		{
			if (cb_getValue == null)
				cb_getValue = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetValue);
			return cb_getValue;
		}

		/// <summary>
		/// Bridge for getValue into a managed override.
		/// </summary>
		static IntPtr n_GetValue (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Internal.Payload.DataBarInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Builds the Java string from the managed override's value.
			return JNIEnv.NewString (__this.Value);
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only and reachable only through the getter, since no Java field for it is mapped
		/// here.
		/// </summary>
		public virtual unsafe string Value {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.internal.payload']/class[@name='DataBarInfo']/method[@name='getValue' and count(parameter)=0]"
			[Register ("getValue", "()Ljava/lang/String;", "GetGetValueHandler")]
			get {
				// Virtual Java call that returns a local string reference, which GetString
				// converts and releases.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getValue.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

	}
}
