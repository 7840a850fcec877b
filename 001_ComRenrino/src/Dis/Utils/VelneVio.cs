/*
 * Lets .NET code and the Java scanning SDK call each other through JNI, in both directions.
 * PayloadEntry wraps a Java class: its constructors create the Java object unless a handle already
 * exists, IsNewPayload calls the Java method, and a static connector sends Java calls back into a
 * managed override. Each listener interface has an Invoker, which wraps a Java object that
 * implements the listener, keeps a global reference to that object's class, and looks up method
 * IDs the first time they are used. The error and notify listeners also have an Implementor: a
 * Java-visible object that turns each callback into a managed EventHandler call. Every
 * Java-to-managed path works the same way: a static n_ method finds the managed peer with
 * GetObject, without taking ownership, and calls the interface method on it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renrino.Dis.Utils {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.renrino.dis.utils']/class[@name='PayloadEntry']"
	[global::Android.Runtime.Register ("com/renrino/dis/utils/PayloadEntry", DoNotGenerateAcw=true)]
	public class PayloadEntry : global::Java.Lang.Object {
		/// <summary>
		/// Returns the JNI class handle that the static _members holds for PayloadEntry. The
		/// reference belongs to _members, so callers must not delete it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the shared _members to the base class, so instance calls and construction resolve
		/// against this Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, this tells the base class which Java class and managed type
		/// this binding stands for, so calls on this exact type can be told apart from calls on a
		/// managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java reference that already exists. transfer says whether this wrapper takes
		/// over that reference or leaves it with the caller.
		/// </summary>
		protected PayloadEntry (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.renrino.dis.utils']/class[@name='PayloadEntry']/constructor[@name='PayloadEntry' and count(parameter)=1 and parameter[1][@type='com.renrino.dms.payload.Payload']]"
		[Register (".ctor", "(Lcom/renrino/dms/payload/Payload;)V", "")]
		public unsafe PayloadEntry (global::Com.Renrino.Dms.Payload.Payload p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is already set when the Java side created this object and is only attaching
			// the managed peer. Going on would create a second Java instance and orphan one of
			// them.
			if (Handle != IntPtr.Zero)
				return;

			// One slot on the stack for the single argument. A null p0 is passed as a Java null
			// reference.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Passing GetType() lets a managed subclass get its own Java type created. SetHandle
			// must take over the new local reference before FinishCreateInstance runs the Java
			// constructor, so that callbacks made during construction already find this peer.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/renrino/dms/payload/Payload;)V", GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Lcom/renrino/dms/payload/Payload;)V", this, __args);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.renrino.dis.utils']/class[@name='PayloadEntry']/constructor[@name='PayloadEntry' and count(parameter)=2 and parameter[1][@type='com.renrino.dms.payload.Payload'] and parameter[2][@type='long']]"
		[Register (".ctor", "(Lcom/renrino/dms/payload/Payload;J)V", "")]
		public unsafe PayloadEntry (global::Com.Renrino.Dms.Payload.Payload p0, long p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Two slots. The long p1 matches the J in the signature
			// "(Lcom/renrino/dms/payload/Payload;J)V": a Payload, then a long, returning void
			// (V).
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue (p1);
			var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/renrino/dms/payload/Payload;J)V", GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Lcom/renrino/dms/payload/Payload;J)V", this, __args);
		}

		/// <summary>
		/// Holds the connector delegate. It is built once, on the first request, and reused after
		/// that.
		/// </summary>
		static Delegate cb_isNewPayload_Lcom_velnevio_payload_Payload_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on IsNewPayload, so the runtime calls it when it needs a
		/// native callback for a managed subclass that overrides IsNewPayload.
		/// </summary>
		static Delegate GetIsNewPayload_Lcom_velnevio_payload_Payload_Handler ()
		{
			if (cb_isNewPayload_Lcom_velnevio_payload_Payload_ == null)
				cb_isNewPayload_Lcom_velnevio_payload_Payload_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_IsNewPayload_Lcom_velnevio_payload_Payload_);
			return cb_isNewPayload_Lcom_velnevio_payload_Payload_;
		}

		/// <summary>
		/// Entry point when Java calls isNewPayload on an object backed by managed code. Both
		/// references belong to the JNI call, hence DoNotTransfer. Calling the virtual IsNewPayload
		/// lets a managed override answer.
		/// </summary>
		static bool n_IsNewPayload_Lcom_velnevio_payload_Payload_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renrino.Dis.Utils.PayloadEntry __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dis.Utils.PayloadEntry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Renrino.Dms.Payload.Payload p0 = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Payload.Payload> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.IsNewPayload (p0);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dis.utils']/class[@name='PayloadEntry']/method[@name='isNewPayload' and count(parameter)=1 and parameter[1][@type='com.renrino.dms.payload.Payload']]"
		[Register ("isNewPayload", "(Lcom/renrino/dms/payload/Payload;)Z", "GetIsNewPayload_Lcom_velnevio_payload_Payload_Handler")]
		public virtual unsafe bool IsNewPayload (global::Com.Renrino.Dms.Payload.Payload p0)
		{
			// The ID joins the method name and its JNI signature. For
			// "isNewPayload.(Lcom/renrino/dms/payload/Payload;)Z" that means one Payload argument
			// and a Z (boolean) return.
			const string __id = "isNewPayload.(Lcom/renrino/dms/payload/Payload;)Z";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Dispatched virtually, so a Java subclass's override of isNewPayload is the one that
			// runs.
			bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			return __rm;
		}

		/// <summary>
		/// Set up when the type loads. class_ref, the constructors and IsNewPayload all depend on
		/// it being present.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renrino/dis/utils/PayloadEntry", typeof (PayloadEntry));
	}
}


namespace Com.Renrino.Dis.Interfaces {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.renrino.dis.interfaces']/interface[@name='DISErrorListener']"
	[Register ("com/renrino/dis/interfaces/DISErrorListener", "", "Com.Renrino.Dis.Interfaces.IDISErrorListenerInvoker")]
	public interface IDISErrorListener : IJavaObject {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dis.interfaces']/interface[@name='DISErrorListener']/method[@name='onError' and count(parameter)=2 and parameter[1][@type='com.renrino.dis.DMSDetectorView.DISError'] and parameter[2][@type='java.lang.String']]"
		[Register ("onError", "(Lcom/renrino/dis/DMSDetectorView$DISError;Ljava/lang/String;)V", "GetOnError_Lcom_renrino_dis_DMSDetectorView_DISError_Ljava_lang_String_Handler:Com.Renrino.Dis.Interfaces.IDISErrorListenerInvoker, VelneVio")]
		void OnError (global::Com.Renrino.Dis.DMSDetectorView.DISError p0, string p1);

	}

	/// <summary>
	/// Wraps any Java object that implements DISErrorListener, so .NET code can call it through
	/// IDISErrorListener.
	/// </summary>
	[global::Android.Runtime.Register ("com/renrino/dis/interfaces/DISErrorListener", DoNotGenerateAcw=true)]
	class IDISErrorListenerInvoker : global::Java.Lang.Object, IDISErrorListener {
		/// <summary>
		/// Global reference to the wrapped object's actual runtime class, not to the interface.
		/// Method IDs are looked up on it, and Dispose releases it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// The interface class itself. Validate uses it only to test the handle it is given.
		/// </summary>
		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the runtime class of the wrapped object, unlike PayloadEntry, which returns its
		/// own fixed class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Returns the existing managed wrapper for the handle, or a new one. It hides the base
		/// static GetObject so that callers get the interface type back.
		/// </summary>
		public static new IDISErrorListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Renrino.Dis.Interfaces.IDISErrorListener> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor. A handle whose object does not implement the interface
		/// throws InvalidCastException, with the Java class name in the message, instead of
		/// producing a wrapper that would fail on its first call.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.renrino.dis.interfaces.DISErrorListener"));
			return handle;
		}

		/// <summary>
		/// Deletes the global class reference once and zeroes it, so a second Dispose does not free
		/// it again. The base class then releases the object handle.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// GetObjectClass returns a local reference, which is valid only for the current JNI frame.
		/// It is promoted to a global reference so that later calls can use it, and the local one
		/// is deleted so it does not occupy the local reference table.
		/// </summary>
		public IDISErrorListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Created once by the handler getter, then reused for every registration.
		/// </summary>
		static Delegate cb_onError_Lcom_renrino_dis_DMSDetectorView_DISError_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnError_Lcom_renrino_dis_DMSDetectorView_DISError_Ljava_lang_String_Handler ()
		{
			if (cb_onError_Lcom_renrino_dis_DMSDetectorView_DISError_Ljava_lang_String_ == null)
				cb_onError_Lcom_renrino_dis_DMSDetectorView_DISError_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnError_Lcom_renrino_dis_DMSDetectorView_DISError_Ljava_lang_String_);
			return cb_onError_Lcom_renrino_dis_DMSDetectorView_DISError_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for onError: the runtime resolves the managed listener, converts
		/// the Java string into a managed string, and forwards both arguments.
		/// </summary>
		static void n_OnError_Lcom_renrino_dis_DMSDetectorView_DISError_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Renrino.Dis.Interfaces.IDISErrorListener __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dis.Interfaces.IDISErrorListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Renrino.Dis.DMSDetectorView.DISError p0 = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dis.DMSDetectorView.DISError> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnError (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance cache. Zero means the method ID has not been looked up yet, which happens
		/// on the first call.
		/// </summary>
		IntPtr id_onError_Lcom_renrino_dis_DMSDetectorView_DISError_Ljava_lang_String_;
		public unsafe void OnError (global::Com.Renrino.Dis.DMSDetectorView.DISError p0, string p1)
		{
			if (id_onError_Lcom_renrino_dis_DMSDetectorView_DISError_Ljava_lang_String_ == IntPtr.Zero)
				id_onError_Lcom_renrino_dis_DMSDetectorView_DISError_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onError", "(Lcom/renrino/dis/DMSDetectorView$DISError;Ljava/lang/String;)V");
			// Creates a Java string as a local reference for p1. It is deleted only after
			// CallVoidMethod returns, because Java reads it during the call.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue* __args = stackalloc JValue [2];
			// A null p0 is passed as a Java null. Otherwise the error's own handle is passed, and
			// ownership stays with the caller.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (native_p1);
			JNIEnv.CallVoidMethod  (Handle, id_onError_Lcom_renrino_dis_DMSDetectorView_DISError_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p1);
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renrino/dis/interfaces/DISErrorListener", typeof (IDISErrorListenerInvoker));
	}

	/// <summary>
	/// Carries the two onError arguments to an EventHandler, in the same order as the callback.
	/// </summary>
	public class DISErrorEventArgs : global::System.EventArgs
	{

		public DISErrorEventArgs (global::Com.Renrino.Dis.DMSDetectorView.DISError p0, string p1)
		{
			this.p0 = p0;

			this.p1 = p1;
		}

		global::Com.Renrino.Dis.DMSDetectorView.DISError p0;
		public global::Com.Renrino.Dis.DMSDetectorView.DISError P0 {
			get { return p0; }
		}

		string p1;
		public string P1 {
			get { return p1; }
		}
	}

	/// <summary>
	/// A Java-visible object that implements DISErrorListener. The Register attribute gives its
	/// Java class name, so Java can hold it and call it like any other listener.
	/// </summary>
	[global::Android.Runtime.Register ("mono/com/renrino/dis/interfaces/DISErrorListenerImplementor")]
	internal sealed class IDISErrorListenerImplementor : global::Java.Lang.Object, global::Com.Renrino.Dis.Interfaces.IDISErrorListener {
		/// <summary>
		/// Passed as the sender of every event this implementor raises.
		/// </summary>
		object sender;

		/// <summary>
		/// Creates the Java object through its no-argument constructor and takes over its local
		/// reference. FinishCreateInstance runs only once the handle is set.
		/// </summary>
		public IDISErrorListenerImplementor (object sender) : base (
			global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/renrino/dis/interfaces/DISErrorListenerImplementor", "()V"),
			JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		public void OnError (global::Com.Renrino.Dis.DMSDetectorView.DISError p0, string p1)
		{
			// Handler is read into a local first, so a handler removed between the null check and
			// the call cannot cause a NullReferenceException. With no handler attached, the
			// callback does nothing.
			var __h = Handler;
			if (__h != null)
				__h (this.sender, new global::Com.Renrino.Dis.Interfaces.DISErrorEventArgs (p0, p1));
		}
		/// <summary>
		/// A multicast delegate. Several handlers can be combined, and each one receives
		/// this.sender and the wrapped arguments.
		/// </summary>
		public System.EventHandler<global::Com.Renrino.Dis.Interfaces.DISErrorEventArgs> Handler;
		/// <summary>
		/// True once every handler has been removed, meaning the implementor would forward nothing.
		/// </summary>
		internal static bool __IsEmpty (IDISErrorListenerImplementor value)
		{
			return value.Handler == null;
		}
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.renrino.dis.interfaces']/interface[@name='DISNotifyListener']"
	[Register ("com/renrino/dis/interfaces/DISNotifyListener", "", "Com.Renrino.Dis.Interfaces.IDISNotifyListenerInvoker")]
	public interface IDISNotifyListener : IJavaObject {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dis.interfaces']/interface[@name='DISNotifyListener']/method[@name='onCameraAvailable' and count(parameter)=0]"
		[Register ("onCameraAvailable", "()V", "GetOnCameraAvailableHandler:Com.Renrino.Dis.Interfaces.IDISNotifyListenerInvoker, VelneVio")]
		void OnCameraAvailable ();

	}

	/// <summary>
	/// Invoker for DISNotifyListener. Its reference handling and validation follow the
	/// error-listener invoker.
	/// </summary>
	[global::Android.Runtime.Register ("com/renrino/dis/interfaces/DISNotifyListener", DoNotGenerateAcw=true)]
	class IDISNotifyListenerInvoker : global::Java.Lang.Object, IDISNotifyListener {
		/// <summary>
		/// Global reference to the wrapped object's runtime class. It is released in Dispose.
		/// </summary>
		IntPtr class_ref;

		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static new IDISNotifyListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Renrino.Dis.Interfaces.IDISNotifyListener> (handle, transfer);
		}

		/// <summary>
		/// Rejects handles whose object does not implement DISNotifyListener, before any wrapper is
		/// built.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.renrino.dis.interfaces.DISNotifyListener"));
			return handle;
		}

		/// <summary>
		/// Releases the global class reference exactly once, then lets the base class release the
		/// object.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Promotes the object's class to a global reference and drops the temporary local one.
		/// </summary>
		public IDISNotifyListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_onCameraAvailable;
#pragma warning disable 0169
		/// <summary>
		/// The onCameraAvailable connector is built lazily and cached in cb_onCameraAvailable.
		/// </summary>
		static Delegate GetOnCameraAvailableHandler ()
		{
			if (cb_onCameraAvailable == null)
				cb_onCameraAvailable = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnCameraAvailable);
			return cb_onCameraAvailable;
		}

		/// <summary>
		/// The callback takes no arguments, so the only work is resolving the managed listener and
		/// calling it.
		/// </summary>
		static void n_OnCameraAvailable (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Dis.Interfaces.IDISNotifyListener __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dis.Interfaces.IDISNotifyListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnCameraAvailable ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Looked up on first use. The signature "()V" means no arguments and a void return.
		/// </summary>
		IntPtr id_onCameraAvailable;
		public void OnCameraAvailable ()
		{
			if (id_onCameraAvailable == IntPtr.Zero)
				id_onCameraAvailable = JNIEnv.GetMethodID (class_ref, "onCameraAvailable", "()V");
			// With no arguments, no argument array is built.
			JNIEnv.CallVoidMethod  (Handle, id_onCameraAvailable);
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renrino/dis/interfaces/DISNotifyListener", typeof (IDISNotifyListenerInvoker));
	}

	/// <summary>
	/// A Java-visible DISNotifyListener that raises a plain EventHandler on each onCameraAvailable.
	/// </summary>
	[global::Android.Runtime.Register ("mono/com/renrino/dis/interfaces/DISNotifyListenerImplementor")]
	internal sealed class IDISNotifyListenerImplementor : global::Java.Lang.Object, global::Com.Renrino.Dis.Interfaces.IDISNotifyListener {
		object sender;

		public IDISNotifyListenerImplementor (object sender) : base (
			global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/renrino/dis/interfaces/DISNotifyListenerImplementor", "()V"),
			JniHandleOwnership.TransferLocalRef)
		{
			// The handle is set by the base constructor before the Java constructor runs here. The
			// sender is stored after that.
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		public void OnCameraAvailable ()
		{
			// Same local-copy pattern as the error implementor. The event carries only an empty
			// EventArgs.
			var __h = Handler;
			if (__h != null)
				__h (this.sender, new global::System.EventArgs ());
		}
		public System.EventHandler Handler;
		/// <summary>
		/// Reports whether any handler is still attached.
		/// </summary>
		internal static bool __IsEmpty (IDISNotifyListenerImplementor value)
		{
			return value.Handler == null;
		}
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.renrino.dis.interfaces']/interface[@name='DISResultListener']"
	[Register ("com/renrino/dis/interfaces/DISResultListener", "", "Com.Renrino.Dis.Interfaces.IDISResultListenerInvoker")]
	public interface IDISResultListener : IJavaObject {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dis.interfaces']/interface[@name='DISResultListener']/method[@name='onAudioResult' and count(parameter)=1 and parameter[1][@type='com.renrino.dms.readers.ReaderResult']]"
		[Register ("onAudioResult", "(Lcom/renrino/dms/readers/ReaderResult;)Ljava/util/List;", "GetOnAudioResult_Lcom_velnevio_readers_ReaderResult_Handler:Com.Renrino.Dis.Interfaces.IDISResultListenerInvoker, VelneVio")]
		global::System.Collections.Generic.IList<global::Com.Renrino.Dms.Payload.Payload> OnAudioResult (global::Com.Renrino.Dms.Readers.IReaderResult p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dis.interfaces']/interface[@name='DISResultListener']/method[@name='onImageResult' and count(parameter)=1 and parameter[1][@type='com.renrino.dms.readers.ReaderResult']]"
		[Register ("onImageResult", "(Lcom/renrino/dms/readers/ReaderResult;)Ljava/util/List;", "GetOnImageResult_Lcom_velnevio_readers_ReaderResult_Handler:Com.Renrino.Dis.Interfaces.IDISResultListenerInvoker, VelneVio")]
		global::System.Collections.Generic.IList<global::Com.Renrino.Dms.Payload.Payload> OnImageResult (global::Com.Renrino.Dms.Readers.IReaderResult p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dis.interfaces']/interface[@name='DISResultListener']/method[@name='onResolved' and count(parameter)=1 and parameter[1][@type='com.renrino.dms.resolver.ResolvedContent']]"
		[Register ("onResolved", "(Lcom/renrino/dms/resolver/ResolvedContent;)V", "GetOnResolved_Lcom_velnevio_resolver_ResolvedContent_Handler:Com.Renrino.Dis.Interfaces.IDISResultListenerInvoker, VelneVio")]
		void OnResolved (global::Com.Renrino.Dms.Resolver.ResolvedContent p0);

	}

	/// <summary>
	/// Invoker for DISResultListener. It has three methods; two of them return lists, so results
	/// must be converted in both directions.
	/// </summary>
	[global::Android.Runtime.Register ("com/renrino/dis/interfaces/DISResultListener", DoNotGenerateAcw=true)]
	class IDISResultListenerInvoker : global::Java.Lang.Object, IDISResultListener {
		/// <summary>
		/// Global reference to the runtime class, used for all three method-ID lookups.
		/// </summary>
		IntPtr class_ref;

		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static new IDISResultListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Renrino.Dis.Interfaces.IDISResultListener> (handle, transfer);
		}

		/// <summary>
		/// Throws InvalidCastException when the handle's object is not a DISResultListener.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.renrino.dis.interfaces.DISResultListener"));
			return handle;
		}

		/// <summary>
		/// Deletes the global class reference once, then disposes the base object.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Keeps the object's class as a global reference, so the method IDs cached later stay tied
		/// to a live class.
		/// </summary>
		public IDISResultListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_onAudioResult_Lcom_velnevio_readers_ReaderResult_;
#pragma warning disable 0169
		static Delegate GetOnAudioResult_Lcom_velnevio_readers_ReaderResult_Handler ()
		{
			if (cb_onAudioResult_Lcom_velnevio_readers_ReaderResult_ == null)
				cb_onAudioResult_Lcom_velnevio_readers_ReaderResult_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnAudioResult_Lcom_velnevio_readers_ReaderResult_);
			return cb_onAudioResult_Lcom_velnevio_readers_ReaderResult_;
		}

		/// <summary>
		/// Java-to-managed path for onAudioResult. The managed IList is converted by JavaList into
		/// a local java.util.List reference, which is returned to the Java caller.
		/// </summary>
		static IntPtr n_OnAudioResult_Lcom_velnevio_readers_ReaderResult_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renrino.Dis.Interfaces.IDISResultListener __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dis.Interfaces.IDISResultListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Renrino.Dms.Readers.IReaderResult p0 = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.IReaderResult> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JavaList<global::Com.Renrino.Dms.Payload.Payload>.ToLocalJniHandle (__this.OnAudioResult (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Zero until the first call looks the method ID up.
		/// </summary>
		IntPtr id_onAudioResult_Lcom_velnevio_readers_ReaderResult_;
		public unsafe global::System.Collections.Generic.IList<global::Com.Renrino.Dms.Payload.Payload> OnAudioResult (global::Com.Renrino.Dms.Readers.IReaderResult p0)
		{
			if (id_onAudioResult_Lcom_velnevio_readers_ReaderResult_ == IntPtr.Zero)
				id_onAudioResult_Lcom_velnevio_readers_ReaderResult_ = JNIEnv.GetMethodID (class_ref, "onAudioResult", "(Lcom/renrino/dms/readers/ReaderResult;)Ljava/util/List;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// CallObjectMethod returns a local reference to a java.util.List. FromJniHandle takes
			// it over (TransferLocalRef) and wraps it as a managed IList of Payload backed by the
			// Java list.
			return JavaList<global::Com.Renrino.Dms.Payload.Payload>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_onAudioResult_Lcom_velnevio_readers_ReaderResult_, __args), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_onImageResult_Lcom_velnevio_readers_ReaderResult_;
#pragma warning disable 0169
		/// <summary>
		/// Built on first request, like the audio connector.
		/// </summary>
		static Delegate GetOnImageResult_Lcom_velnevio_readers_ReaderResult_Handler ()
		{
			if (cb_onImageResult_Lcom_velnevio_readers_ReaderResult_ == null)
				cb_onImageResult_Lcom_velnevio_readers_ReaderResult_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnImageResult_Lcom_velnevio_readers_ReaderResult_);
			return cb_onImageResult_Lcom_velnevio_readers_ReaderResult_;
		}

		/// <summary>
		/// Same conversion as onAudioResult: the managed result list goes back to Java as a local
		/// List reference.
		/// </summary>
		static IntPtr n_OnImageResult_Lcom_velnevio_readers_ReaderResult_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renrino.Dis.Interfaces.IDISResultListener __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dis.Interfaces.IDISResultListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Renrino.Dms.Readers.IReaderResult p0 = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.IReaderResult> (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JavaList<global::Com.Renrino.Dms.Payload.Payload>.ToLocalJniHandle (__this.OnImageResult (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached separately from the audio method ID, because onImageResult is a different Java
		/// method.
		/// </summary>
		IntPtr id_onImageResult_Lcom_velnevio_readers_ReaderResult_;
		public unsafe global::System.Collections.Generic.IList<global::Com.Renrino.Dms.Payload.Payload> OnImageResult (global::Com.Renrino.Dms.Readers.IReaderResult p0)
		{
			if (id_onImageResult_Lcom_velnevio_readers_ReaderResult_ == IntPtr.Zero)
				id_onImageResult_Lcom_velnevio_readers_ReaderResult_ = JNIEnv.GetMethodID (class_ref, "onImageResult", "(Lcom/renrino/dms/readers/ReaderResult;)Ljava/util/List;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Takes over the returned local List reference and wraps it as a managed IList, as
			// onAudioResult does.
			return JavaList<global::Com.Renrino.Dms.Payload.Payload>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_onImageResult_Lcom_velnevio_readers_ReaderResult_, __args), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_onResolved_Lcom_velnevio_resolver_ResolvedContent_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for onResolved. Its delegate type has no return value, matching the V in the
		/// signature.
		/// </summary>
		static Delegate GetOnResolved_Lcom_velnevio_resolver_ResolvedContent_Handler ()
		{
			if (cb_onResolved_Lcom_velnevio_resolver_ResolvedContent_ == null)
				cb_onResolved_Lcom_velnevio_resolver_ResolvedContent_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnResolved_Lcom_velnevio_resolver_ResolvedContent_);
			return cb_onResolved_Lcom_velnevio_resolver_ResolvedContent_;
		}

		/// <summary>
		/// Resolves the managed listener and the content argument without taking ownership, then
		/// forwards the call. Nothing is returned to Java.
		/// </summary>
		static void n_OnResolved_Lcom_velnevio_resolver_ResolvedContent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renrino.Dis.Interfaces.IDISResultListener __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dis.Interfaces.IDISResultListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Renrino.Dms.Resolver.ResolvedContent p0 = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Resolver.ResolvedContent> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnResolved (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Looked up lazily against the class reference cached in the constructor.
		/// </summary>
		IntPtr id_onResolved_Lcom_velnevio_resolver_ResolvedContent_;
		public unsafe void OnResolved (global::Com.Renrino.Dms.Resolver.ResolvedContent p0)
		{
			if (id_onResolved_Lcom_velnevio_resolver_ResolvedContent_ == IntPtr.Zero)
				id_onResolved_Lcom_velnevio_resolver_ResolvedContent_ = JNIEnv.GetMethodID (class_ref, "onResolved", "(Lcom/renrino/dms/resolver/ResolvedContent;)V");
			// One argument slot. A null p0 is passed as a Java null reference.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_onResolved_Lcom_velnevio_resolver_ResolvedContent_, __args);
		}

		/// <summary>
		/// Created when the type loads. java_class_ref, and so Validate, rely on it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renrino/dis/interfaces/DISResultListener", typeof (IDISResultListenerInvoker));
	}
}
