/*
 * Wraps a Java camera controller class so that managed code can call its instance and static
 * methods through JNI, and so that managed subclasses can override them. Every call goes through
 * the shared _members table. That table resolves methods by name and JNI signature, and it picks a
 * virtual or a non-virtual Java call depending on whether the object is exactly this type or a
 * subclass. Each overridable member has a lazily built delegate and a static n_ entry point, which
 * send calls arriving from Java back into the managed virtual member. An override therefore runs
 * whichever side makes the call. The Camera event sits on top of AddCameraListener and
 * RemoveCameraListener, keeping one listener object registered while any handler is attached.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renrino.Capture.Camera
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraWrapperBase']"
	[global::Android.Runtime.Register ("com/renrino/capture/camera/CameraWrapperBase", DoNotGenerateAcw=true)]
	public class CameraWrapperBase : global::Java.Lang.Object {


		/// <summary>
		/// Binds to the Java class by its JNI name and caches the class reference and the method
		/// IDs that the __id strings below resolve to. ManagedPeerType is this class, and it is
		/// what the instance calls compare the runtime type against when choosing virtual or
		/// non-virtual dispatch.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renrino/capture/camera/CameraWrapperBase", typeof (CameraWrapperBase));

		/// <summary>
		/// Raw JNI class handle for this Java class. It hides the base class's own class_ref, so
		/// code in this type reaches the camera class rather than java.lang.Object.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Points the Java.Interop runtime at this type's member table instead of the one inherited
		/// from Java.Lang.Object.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// Together with ThresholdType, tells the runtime which Java class a call made on a
		/// subclass instance must be sent to non-virtually.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Compared against GetType(). For an instance of exactly this type, Java methods are
		/// called virtually. For a managed subclass they are called non-virtually on this class, so
		/// a base call inside an override reaches the Java code instead of re-entering the
		/// override.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists. Transfer says whether the
		/// new peer takes over the given reference or makes its own reference from it.
		/// </summary>
		protected CameraWrapperBase (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraWrapperBase']/constructor[@name='CameraWrapperBase' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe CameraWrapperBase () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle can already be set when the Java object was created first and the runtime
			// then built this managed peer for it. In that case no second Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			// For this exact type, the Java object is constructed here. For a subclass, an object
			// of the subclass's own registered Java class is only allocated, and its constructor
			// has not yet run.
			var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// The handle is bound before the constructor finishes, so a callback from the Java
			// constructor into an overridden member can find this peer. TransferLocalRef lets the
			// peer take over the local reference and release it.
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			// Completes the construction begun above by running the Java no-argument constructor
			// in the case where StartCreateInstance only allocated the object.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Cached callback delegate for getAdjustedRotation. It stays null until the runtime first
		/// asks for it and is then shared by every subclass.
		/// </summary>
		static Delegate cb_getAdjustedRotation;
#pragma warning disable 0169
		/// <summary>
		/// Named as the third argument of the Register attribute on AdjustedRotation. When a
		/// managed subclass overrides the property, the runtime finds this method by that name and
		/// registers the delegate as the JNI native method for the subclass's Java class, which is
		/// why nothing here calls it directly.
		/// </summary>
		static Delegate GetGetAdjustedRotationHandler ()
		{
			// The null check builds the wrapper delegate once. Later requests get the same
			// instance.
			if (cb_getAdjustedRotation == null)
				cb_getAdjustedRotation = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetAdjustedRotation);
			return cb_getAdjustedRotation;
		}

		/// <summary>
		/// Entry point for calls from Java. It finds the managed peer for native__this without
		/// taking over Java's reference, then reads the virtual property, so a subclass override
		/// supplies the answer.
		/// </summary>
		static int n_GetAdjustedRotation (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Capture.Camera.CameraWrapperBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraWrapperBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.AdjustedRotation;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraWrapperBase']/method[@name='getAdjustedRotation' and count(parameter)=0]"
		public virtual unsafe int AdjustedRotation {
			// The handler name in this attribute is what lets Java-side callers reach an override
			// of this getter.
			[Register ("getAdjustedRotation", "()I", "GetGetAdjustedRotationHandler")]
			get {
				const string __id = "getAdjustedRotation.()I";
				
				
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Callback delegate cache for getCameraObject, filled on first request in the same way as
		/// the others.
		/// </summary>
		static Delegate cb_getCameraObject;
#pragma warning disable 0169
		static Delegate GetGetCameraObjectHandler ()
		{
			if (cb_getCameraObject == null)
				cb_getCameraObject = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCameraObject);
			return cb_getCameraObject;
		}

		static IntPtr n_GetCameraObject (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Capture.Camera.CameraWrapperBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraWrapperBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle hands Java a new local reference that Java then owns. When the
			// property yields null, it returns a zero handle, which Java receives as null.
			return JNIEnv.ToLocalJniHandle (__this.CameraObject);
		}
#pragma warning restore 0169

		/// <summary>
		/// Callback delegate cache for the setter half of CameraObject. It is kept separate from
		/// the getter's so that each accessor registers on its own.
		/// </summary>
		static Delegate cb_setCameraObject_Lcom_renrino_capture_camera_CameraHelper_;
#pragma warning disable 0169
		static Delegate GetSetCameraObject_Lcom_renrino_capture_camera_CameraHelper_Handler ()
		{
			if (cb_setCameraObject_Lcom_renrino_capture_camera_CameraHelper_ == null)
				cb_setCameraObject_Lcom_renrino_capture_camera_CameraHelper_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetCameraObject_Lcom_renrino_capture_camera_CameraHelper_);
			return cb_setCameraObject_Lcom_renrino_capture_camera_CameraHelper_;
		}

		static void n_SetCameraObject_Lcom_renrino_capture_camera_CameraHelper_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renrino.Capture.Camera.CameraWrapperBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraWrapperBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The Java argument is wrapped without taking over its reference. A null argument from
			// Java yields a null CameraHelper, which is passed straight on.
			global::Com.Renrino.Capture.Camera.CameraHelper? p0 = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			// Assigning through the virtual property sends the value into a subclass's overriding
			// setter, if there is one.
			__this.CameraObject = p0;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraWrapperBase']/method[@name='getCameraObject' and count(parameter)=0]"
		public virtual unsafe global::Com.Renrino.Capture.Camera.CameraHelper? CameraObject {
			// The getter and setter register as two Java methods, getCameraObject and
			// setCameraObject, each with its own handler, so a subclass may override either
			// accessor.
			[Register ("getCameraObject", "()Lcom/renrino/capture/camera/CameraHelper;", "GetGetCameraObjectHandler")]
			get {
				const string __id = "getCameraObject.()Lcom/renrino/capture/camera/CameraHelper;";
				
				
				// TransferLocalRef lets the wrapper take over and free the local reference the
				// call returned. If that Java object already has a managed peer, the existing peer
				// is returned instead of a new wrapper.
				var __rm = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				return __rm;
			}
			[Register ("setCameraObject", "(Lcom/renrino/capture/camera/CameraHelper;)V", "GetSetCameraObject_Lcom_renrino_capture_camera_CameraHelper_Handler")]
			set {
				const string __id = "setCameraObject.(Lcom/renrino/capture/camera/CameraHelper;)V";
				// Casting to object keeps the null test a plain reference comparison. A null value
				// becomes a zero handle, which Java receives as null.
				IntPtr native_value = ((object) value == null) ? IntPtr.Zero : value.Handle;
				// One argument slot is allocated on the stack. It holds the handle only for the
				// length of this call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraWrapperBase']/method[@name='getCameraOrientation' and count(parameter)=0]"
		public static unsafe int CameraOrientation {
			// Static members carry no handler name. They cannot be overridden, so Java never calls
			// back into managed code for them.
			[Register ("getCameraOrientation", "()I", "")]
			get {
				const string __id = "getCameraOrientation.()I";
				
				
				// Called on the class itself through StaticMethods. No instance or peer is
				// involved, so this can be read before any CameraWrapperBase exists.
				var __rm = _members.StaticMethods.InvokeInt32Method (__id, null);
				return __rm;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraWrapperBase']/method[@name='isCamera2Available' and count(parameter)=0]"
		public static unsafe bool IsCamera2Available {
			[Register ("isCamera2Available", "()Z", "")]
			get {
				const string __id = "isCamera2Available.()Z";
				
				
				// Nothing is cached: each read makes a fresh static JNI call and returns whatever
				// the Java method reports at that moment.
				var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, null);
				return __rm;
			}
		}

		static Delegate cb_isFocusing;
#pragma warning disable 0169
		static Delegate GetIsFocusingHandler ()
		{
			if (cb_isFocusing == null)
				cb_isFocusing = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsFocusing);
			return cb_isFocusing;
		}

		/// <summary>
		/// Java-side entry for isFocusing. It returns the managed virtual property, so an override
		/// answers Java callers as well as managed ones.
		/// </summary>
		static bool n_IsFocusing (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Capture.Camera.CameraWrapperBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraWrapperBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsFocusing;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraWrapperBase']/method[@name='isFocusing' and count(parameter)=0]"
		public virtual unsafe bool IsFocusing {
			[Register ("isFocusing", "()Z", "GetIsFocusingHandler")]
			get {
				const string __id = "isFocusing.()Z";
				
				
				// Each read is a new JNI call, so two reads in a row can return different values.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		static Delegate cb_isTorchOn;
#pragma warning disable 0169
		static Delegate GetIsTorchOnHandler ()
		{
			if (cb_isTorchOn == null)
				cb_isTorchOn = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsTorchOn);
			return cb_isTorchOn;
		}

		static bool n_IsTorchOn (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Capture.Camera.CameraWrapperBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraWrapperBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Forwards Java's isTorchOn request to the managed property, which lets a subclass
			// report its own torch state to Java callers.
			return __this.IsTorchOn;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraWrapperBase']/method[@name='isTorchOn' and count(parameter)=0]"
		public virtual unsafe bool IsTorchOn {
			// IsTorchOn and SetTorch are separate Java methods, not a property pair. Overriding
			// SetTorch does not change what IsTorchOn returns unless IsTorchOn is overridden too.
			[Register ("isTorchOn", "()Z", "GetIsTorchOnHandler")]
			get {
				const string __id = "isTorchOn.()Z";
				
				
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		static Delegate cb_isTorchSupported;
#pragma warning disable 0169
		static Delegate GetIsTorchSupportedHandler ()
		{
			if (cb_isTorchSupported == null)
				cb_isTorchSupported = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsTorchSupported);
			return cb_isTorchSupported;
		}

		static bool n_IsTorchSupported (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Capture.Camera.CameraWrapperBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraWrapperBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsTorchSupported;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraWrapperBase']/method[@name='isTorchSupported' and count(parameter)=0]"
		public virtual unsafe bool IsTorchSupported {
			[Register ("isTorchSupported", "()Z", "GetIsTorchSupportedHandler")]
			get {
				const string __id = "isTorchSupported.()Z";
				
				
				// Returns the Java isTorchSupported() result unchanged. This wrapper does not
				// check it before SetTorch is called.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		static Delegate cb_getMetadata;
#pragma warning disable 0169
		static Delegate GetGetMetadataHandler ()
		{
			if (cb_getMetadata == null)
				cb_getMetadata = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMetadata);
			return cb_getMetadata;
		}

		static IntPtr n_GetMetadata (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Capture.Camera.CameraWrapperBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraWrapperBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts the managed Metadata back into a new local reference for Java, or a zero
			// handle if the property yields null.
			return JNIEnv.ToLocalJniHandle (__this.Metadata);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraWrapperBase']/method[@name='getMetadata' and count(parameter)=0]"
		public virtual unsafe global::Com.Renrino.Capture.Camera.Metadata Metadata {
			[Register ("getMetadata", "()Lcom/renrino/capture/camera/Metadata;", "GetGetMetadataHandler")]
			get {
				const string __id = "getMetadata.()Lcom/renrino/capture/camera/Metadata;";
				
				
				// The Metadata wrapper takes over the local reference returned by getMetadata. As
				// with the other object getters, an existing managed peer is reused.
				var __rm = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.Metadata> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				return __rm;
			}
		}

		static Delegate cb_getOrientation;
#pragma warning disable 0169
		static Delegate GetGetOrientationHandler ()
		{
			if (cb_getOrientation == null)
				cb_getOrientation = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetOrientation);
			return cb_getOrientation;
		}

		static int n_GetOrientation (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Capture.Camera.CameraWrapperBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraWrapperBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Orientation;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraWrapperBase']/method[@name='getOrientation' and count(parameter)=0]"
		public virtual unsafe int Orientation {
			[Register ("getOrientation", "()I", "GetGetOrientationHandler")]
			get {
				const string __id = "getOrientation.()I";
				
				
				// This instance getter calls getOrientation and is unrelated in this code to the
				// static CameraOrientation, which calls a different Java method.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		static Delegate cb_getPreviewFormat;
#pragma warning disable 0169
		static Delegate GetGetPreviewFormatHandler ()
		{
			if (cb_getPreviewFormat == null)
				cb_getPreviewFormat = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetPreviewFormat);
			return cb_getPreviewFormat;
		}

		static int n_GetPreviewFormat (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Capture.Camera.CameraWrapperBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraWrapperBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.PreviewFormat;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraWrapperBase']/method[@name='getPreviewFormat' and count(parameter)=0]"
		public virtual unsafe int PreviewFormat {
			[Register ("getPreviewFormat", "()I", "GetGetPreviewFormatHandler")]
			get {
				const string __id = "getPreviewFormat.()I";
				
				
				// The int comes back from getPreviewFormat unchanged. This wrapper gives the
				// number no meaning of its own.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		static Delegate cb_getPreviewSizeAsPoint;
#pragma warning disable 0169
		static Delegate GetGetPreviewSizeAsPointHandler ()
		{
			if (cb_getPreviewSizeAsPoint == null)
				cb_getPreviewSizeAsPoint = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPreviewSizeAsPoint);
			return cb_getPreviewSizeAsPoint;
		}

		static IntPtr n_GetPreviewSizeAsPoint (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Capture.Camera.CameraWrapperBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraWrapperBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Java receives a fresh local reference to whatever Point the property returns.
			return JNIEnv.ToLocalJniHandle (__this.PreviewSizeAsPoint);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraWrapperBase']/method[@name='getPreviewSizeAsPoint' and count(parameter)=0]"
		public virtual unsafe global::Android.Graphics.Point PreviewSizeAsPoint {
			[Register ("getPreviewSizeAsPoint", "()Landroid/graphics/Point;", "GetGetPreviewSizeAsPointHandler")]
			get {
				const string __id = "getPreviewSizeAsPoint.()Landroid/graphics/Point;";
				
				
				// The result is a managed wrapper over the Java Point object returned by
				// getPreviewSizeAsPoint. Its X and Y are read through that wrapper.
				var __rm = global::Java.Lang.Object.GetObject<global::Android.Graphics.Point> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				return __rm;
			}
		}

		static Delegate cb_addCameraListener_Lcom_renrino_capture_camera_CameraNotifyListener_;
#pragma warning disable 0169
		static Delegate GetAddCameraListener_Lcom_renrino_capture_camera_CameraNotifyListener_Handler ()
		{
			if (cb_addCameraListener_Lcom_renrino_capture_camera_CameraNotifyListener_ == null)
				cb_addCameraListener_Lcom_renrino_capture_camera_CameraNotifyListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddCameraListener_Lcom_renrino_capture_camera_CameraNotifyListener_);
			return cb_addCameraListener_Lcom_renrino_capture_camera_CameraNotifyListener_;
		}

		static void n_AddCameraListener_Lcom_renrino_capture_camera_CameraNotifyListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renrino.Capture.Camera.CameraWrapperBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraWrapperBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The listener arrives as a Java object. GetObject returns its existing managed peer,
			// or an interface wrapper when the listener is implemented in Java. Null stays null.
			global::Com.Renrino.Capture.Camera.ICameraNotifyListener? p0 = (global::Com.Renrino.Capture.Camera.ICameraNotifyListener?) global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.ICameraNotifyListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddCameraListener (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraWrapperBase']/method[@name='addCameraListener' and count(parameter)=1 and parameter[1][@type='com.renrino.capture.camera.CameraNotifyListener']]"
		[Register ("addCameraListener", "(Lcom/renrino/capture/camera/CameraNotifyListener;)V", "GetAddCameraListener_Lcom_renrino_capture_camera_CameraNotifyListener_Handler")]
		public virtual unsafe void AddCameraListener (global::Com.Renrino.Capture.Camera.ICameraNotifyListener p0)
		{
			const string __id = "addCameraListener.(Lcom/renrino/capture/camera/CameraNotifyListener;)V";
			
			// The interface is cast to Java.Lang.Object to get a handle, so an implementation not
			// derived from Java.Lang.Object makes this cast throw InvalidCastException. Null
			// becomes a zero handle.
			IntPtr native_p0 = (p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle;
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_p0);
			// Calls addCameraListener with the single handle argument. On a subclass instance the
			// call is non-virtual.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraWrapperBase']/method[@name='get' and count(parameter)=0]"
		[Register ("get", "()Lcom/renrino/capture/camera/CameraWrapperBase;", "")]
		public static unsafe global::Com.Renrino.Capture.Camera.CameraWrapperBase Get ()
		{
			const string __id = "get.()Lcom/renrino/capture/camera/CameraWrapperBase;";
			
			
			// Wraps whatever object the Java static get() returns as a CameraWrapperBase. If that
			// Java object already has a managed peer, the same peer comes back, so repeated calls
			// can yield the same managed instance.
			var __rm = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraWrapperBase> (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef);
			return __rm;
		}

		static Delegate cb_getSensorToDeviceRotation_I;
#pragma warning disable 0169
		static Delegate GetGetSensorToDeviceRotation_IHandler ()
		{
			if (cb_getSensorToDeviceRotation_I == null)
				cb_getSensorToDeviceRotation_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int>) n_GetSensorToDeviceRotation_I);
			return cb_getSensorToDeviceRotation_I;
		}

		static int n_GetSensorToDeviceRotation_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Renrino.Capture.Camera.CameraWrapperBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraWrapperBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The int from Java goes straight into the virtual method, and its int result goes
			// straight back. Any conversion belongs to the Java method or an override.
			return __this.GetSensorToDeviceRotation (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraWrapperBase']/method[@name='getSensorToDeviceRotation' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getSensorToDeviceRotation", "(I)I", "GetGetSensorToDeviceRotation_IHandler")]
		public virtual unsafe int GetSensorToDeviceRotation (int p0)
		{
			const string __id = "getSensorToDeviceRotation.(I)I";
			
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
			return __rm;
		}

		static Delegate cb_onCameraClosed;
#pragma warning disable 0169
		static Delegate GetOnCameraClosedHandler ()
		{
			if (cb_onCameraClosed == null)
				cb_onCameraClosed = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnCameraClosed);
			return cb_onCameraClosed;
		}

		static void n_OnCameraClosed (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Capture.Camera.CameraWrapperBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraWrapperBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Java-side entry for onCameraClosed. It runs the protected virtual, which is how a
			// subclass override gets told from Java.
			__this.OnCameraClosed ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraWrapperBase']/method[@name='onCameraClosed' and count(parameter)=0]"
		[Register ("onCameraClosed", "()V", "GetOnCameraClosedHandler")]
		protected virtual unsafe void OnCameraClosed ()
		{
			const string __id = "onCameraClosed.()V";
			
			
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_onError_Ljava_lang_Throwable_Lcom_renrino_capture_camera_CameraHelper_CameraError_;
#pragma warning disable 0169
		static Delegate GetOnError_Ljava_lang_Throwable_Lcom_renrino_capture_camera_CameraHelper_CameraError_Handler ()
		{
			if (cb_onError_Ljava_lang_Throwable_Lcom_renrino_capture_camera_CameraHelper_CameraError_ == null)
				cb_onError_Ljava_lang_Throwable_Lcom_renrino_capture_camera_CameraHelper_CameraError_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnError_Ljava_lang_Throwable_Lcom_renrino_capture_camera_CameraHelper_CameraError_);
			return cb_onError_Ljava_lang_Throwable_Lcom_renrino_capture_camera_CameraHelper_CameraError_;
		}

		static void n_OnError_Ljava_lang_Throwable_Lcom_renrino_capture_camera_CameraHelper_CameraError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Renrino.Capture.Camera.CameraWrapperBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraWrapperBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Both arguments are wrapped without taking over Java's references. The Throwable
			// stays a Java exception object that is handed over as data, not thrown.
			global::Java.Lang.Throwable p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Renrino.Capture.Camera.CameraHelper.CameraError p1 = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper.CameraError> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			// Passes the exception and the CameraError to the virtual OnError, so a subclass
			// override receives errors reported from Java.
			__this.OnError (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraWrapperBase']/method[@name='onError' and count(parameter)=2 and parameter[1][@type='java.lang.Throwable'] and parameter[2][@type='com.renrino.capture.camera.CameraHelper.CameraError']]"
		[Register ("onError", "(Ljava/lang/Throwable;Lcom/renrino/capture/camera/CameraHelper$CameraError;)V", "GetOnError_Ljava_lang_Throwable_Lcom_renrino_capture_camera_CameraHelper_CameraError_Handler")]
		protected virtual unsafe void OnError (global::Java.Lang.Throwable p0, global::Com.Renrino.Capture.Camera.CameraHelper.CameraError p1)
		{
			const string __id = "onError.(Ljava/lang/Throwable;Lcom/renrino/capture/camera/CameraHelper$CameraError;)V";
			
			IntPtr native_p0 = ((object) p0 == null) ? IntPtr.Zero : p0.Handle;
			// CameraError is cast to Java.Lang.Object for its handle, as the listener is. Null
			// becomes a zero handle.
			IntPtr native_p1 = ((object) p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle;
			// Two stack slots, filled in signature order: the Throwable first, then the
			// CameraError. Reordering them would hand Java arguments of the wrong types.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_p0);
			__args [1] = new JniArgumentValue (native_p1);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_removeCameraListener_Lcom_renrino_capture_camera_CameraNotifyListener_;
#pragma warning disable 0169
		static Delegate GetRemoveCameraListener_Lcom_renrino_capture_camera_CameraNotifyListener_Handler ()
		{
			if (cb_removeCameraListener_Lcom_renrino_capture_camera_CameraNotifyListener_ == null)
				cb_removeCameraListener_Lcom_renrino_capture_camera_CameraNotifyListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemoveCameraListener_Lcom_renrino_capture_camera_CameraNotifyListener_);
			return cb_removeCameraListener_Lcom_renrino_capture_camera_CameraNotifyListener_;
		}

		static void n_RemoveCameraListener_Lcom_renrino_capture_camera_CameraNotifyListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renrino.Capture.Camera.CameraWrapperBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraWrapperBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Same conversion as for adding: an existing peer, an interface wrapper over a Java
			// implementation, or null.
			global::Com.Renrino.Capture.Camera.ICameraNotifyListener? p0 = (global::Com.Renrino.Capture.Camera.ICameraNotifyListener?) global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.ICameraNotifyListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RemoveCameraListener (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraWrapperBase']/method[@name='removeCameraListener' and count(parameter)=1 and parameter[1][@type='com.renrino.capture.camera.CameraNotifyListener']]"
		[Register ("removeCameraListener", "(Lcom/renrino/capture/camera/CameraNotifyListener;)V", "GetRemoveCameraListener_Lcom_renrino_capture_camera_CameraNotifyListener_Handler")]
		public virtual unsafe void RemoveCameraListener (global::Com.Renrino.Capture.Camera.ICameraNotifyListener p0)
		{
			const string __id = "removeCameraListener.(Lcom/renrino/capture/camera/CameraNotifyListener;)V";
			
			// The handle passed is the one held by the listener's peer. Passing the same managed
			// object given to AddCameraListener therefore hands Java the same Java object.
			IntPtr native_p0 = (p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle;
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_p0);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_setTorch_Z;
#pragma warning disable 0169
		static Delegate GetSetTorch_ZHandler ()
		{
			if (cb_setTorch_Z == null)
				cb_setTorch_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetTorch_Z);
			return cb_setTorch_Z;
		}

		/// <summary>
		/// Runs the virtual SetTorch with the state from Java, so an override sees every torch
		/// request, including requests made from Java.
		/// </summary>
		static void n_SetTorch_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Renrino.Capture.Camera.CameraWrapperBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraWrapperBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetTorch (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraWrapperBase']/method[@name='setTorch' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setTorch", "(Z)V", "GetSetTorch_ZHandler")]
		public virtual unsafe void SetTorch (bool p0)
		{
			const string __id = "setTorch.(Z)V";
			
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The bool is stored as a Java boolean in the one argument slot of setTorch(Z)V.
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_setUIHandler_Landroid_os_Handler_;
#pragma warning disable 0169
		static Delegate GetSetUIHandler_Landroid_os_Handler_Handler ()
		{
			if (cb_setUIHandler_Landroid_os_Handler_ == null)
				cb_setUIHandler_Landroid_os_Handler_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetUIHandler_Landroid_os_Handler_);
			return cb_setUIHandler_Landroid_os_Handler_;
		}

		static void n_SetUIHandler_Landroid_os_Handler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renrino.Capture.Camera.CameraWrapperBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraWrapperBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the Java Handler without taking over its reference and passes it to the
			// virtual SetUIHandler.
			global::Android.OS.Handler p0 = global::Java.Lang.Object.GetObject<global::Android.OS.Handler> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.SetUIHandler (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraWrapperBase']/method[@name='setUIHandler' and count(parameter)=1 and parameter[1][@type='android.os.Handler']]"
		[Register ("setUIHandler", "(Landroid/os/Handler;)V", "GetSetUIHandler_Landroid_os_Handler_Handler")]
		public virtual unsafe void SetUIHandler (global::Android.OS.Handler p0)
		{
			const string __id = "setUIHandler.(Landroid/os/Handler;)V";
			
			// A null Handler becomes a zero handle. Otherwise the Handler's own Java reference is
			// sent.
			IntPtr native_p0 = ((object) p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle;
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_p0);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_triggerAutoFocus;
#pragma warning disable 0169
		static Delegate GetTriggerAutoFocusHandler ()
		{
			if (cb_triggerAutoFocus == null)
				cb_triggerAutoFocus = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_TriggerAutoFocus);
			return cb_triggerAutoFocus;
		}

		static void n_TriggerAutoFocus (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Capture.Camera.CameraWrapperBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraWrapperBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Java-side entry for triggerAutoFocus. It runs the virtual method, so an override can
			// replace or extend the focus request.
			__this.TriggerAutoFocus ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraWrapperBase']/method[@name='triggerAutoFocus' and count(parameter)=0]"
		[Register ("triggerAutoFocus", "()V", "GetTriggerAutoFocusHandler")]
		public virtual unsafe void TriggerAutoFocus ()
		{
			const string __id = "triggerAutoFocus.()V";
			
			
			// Returns void and gets no result back. The call returns once the Java method (or, on
			// a subclass, the Java base implementation) returns.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_triggerCenterFocus;
#pragma warning disable 0169
		static Delegate GetTriggerCenterFocusHandler ()
		{
			if (cb_triggerCenterFocus == null)
				cb_triggerCenterFocus = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_TriggerCenterFocus);
			return cb_triggerCenterFocus;
		}

		static void n_TriggerCenterFocus (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Capture.Camera.CameraWrapperBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraWrapperBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Java-side entry for triggerCenterFocus, dispatched to the virtual method in the same
			// way as TriggerAutoFocus.
			__this.TriggerCenterFocus ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraWrapperBase']/method[@name='triggerCenterFocus' and count(parameter)=0]"
		[Register ("triggerCenterFocus", "()V", "GetTriggerCenterFocusHandler")]
		public virtual unsafe void TriggerCenterFocus ()
		{
			const string __id = "triggerCenterFocus.()V";
			
			
			// A separate Java method from triggerAutoFocus, called non-virtually on subclass
			// instances just like it.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraWrapperBase']/method[@name='useCamera2' and count(parameter)=0]"
		[Register ("useCamera2", "()Z", "")]
		public static unsafe bool UseCamera2 ()
		{
			const string __id = "useCamera2.()Z";
			
			
			// A static boolean read through useCamera2. This wrapper does not relate it to
			// IsCamera2Available, which calls a different Java method.
			var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, null);
			return __rm;
		}

		/// <summary>
		/// Weak reference to the one listener object behind the Camera event. It does not by itself
		/// keep that object alive, and EventHelper resets it when the last handler is removed.
		/// </summary>
		WeakReference? weak_implementor_AddCameraListener;

		/// <summary>
		/// On the first add, EventHelper builds one implementor, registers it through
		/// AddCameraListener and stores it. Later adds attach to that same implementor, so Java
		/// holds a single listener however many handlers are attached.
		/// </summary>
		public event EventHandler Camera {
			add {
				// AddCameraListener is passed as a method group, so registration goes through the
				// virtual method and a subclass override sees it.
				Java.Interop.EventHelper.AddEventHandler<global::Com.Renrino.Capture.Camera.ICameraNotifyListener, global::Com.Renrino.Capture.Camera.ICameraNotifyListenerImplementor>(
						ref weak_implementor_AddCameraListener,
						__CreateICameraNotifyListenerImplementor,
						AddCameraListener,
						(__h) => __h.Handler += value);
			}
			remove {
				// Detaches the handler. When __IsEmpty reports that no handlers remain, the
				// implementor is unregistered through RemoveCameraListener and the weak reference
				// is cleared, so the next add registers a fresh one.
				Java.Interop.EventHelper.RemoveEventHandler<global::Com.Renrino.Capture.Camera.ICameraNotifyListener, global::Com.Renrino.Capture.Camera.ICameraNotifyListenerImplementor>(
						ref weak_implementor_AddCameraListener,
						global::Com.Renrino.Capture.Camera.ICameraNotifyListenerImplementor.__IsEmpty,
						(__v) => RemoveCameraListener (__v),
						(__h) => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Factory handed to EventHelper. It builds the implementor with this object as its
		/// constructor argument.
		/// </summary>
		global::Com.Renrino.Capture.Camera.ICameraNotifyListenerImplementor __CreateICameraNotifyListenerImplementor ()
		{
			return new global::Com.Renrino.Capture.Camera.ICameraNotifyListenerImplementor (this);
		}
	}
}
