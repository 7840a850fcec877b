/*
 * Lets managed code drive a Java camera helper, its builder and two Java enums through JNI.
 * Managed-to-Java calls find each Java method in a per-class member table, keyed by name and JNI
 * signature. Java-to-managed calls enter through static n_ methods, whose delegates are built
 * lazily and cached in cb_ fields, so managed subclasses can override the virtual members. A
 * caller gets a Builder from InvokeBuilder, chains its setters, calls Build, then works the
 * preview, torch and focus on the CameraHelper it returns. The Data and Error events each keep one
 * weakly held listener implementor and register it through the matching setter.
 */
using System;

using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Hardware;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Java.Interop;

using Object = Java.Lang.Object;

namespace Com.Renrino.Capture.Camera
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraHelper']"
	[global::Android.Runtime.Register ("com/renrino/capture/camera/CameraHelper", DoNotGenerateAcw=true)]
	public class CameraHelper : global::Java.Lang.Object {
		/// <summary>
		/// Per-class table that maps each "name.signature" key to the Java class's method and field
		/// IDs. Every instance and static call in CameraHelper goes through it, so the JNI class
		/// name given here must match the Java class exactly or every lookup fails.
		/// </summary>
		internal new static readonly JniPeerMembers _members = new XAPeerMembers ("com/renrino/capture/camera/CameraHelper", typeof (CameraHelper));

		/// <summary>
		/// JNI handle of the Java class, read from the shared member table. ThresholdClass returns
		/// this same handle.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Points the inherited invoke machinery at this type's own member table, so calls resolve
		/// against the Java CameraHelper class rather than java.lang.Object.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report the Java class and managed type this wrapper
		/// binds. The runtime compares them with an instance's actual type to tell a plain wrapper
		/// from a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// ManagedPeerType is CameraHelper itself, as passed to the XAPeerMembers constructor
		/// above.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object handle. The runtime calls it when a Java CameraHelper
		/// first reaches managed code, and transfer decides whether the wrapper takes over the
		/// given reference or makes its own. No public constructor exists, so callers get instances
		/// from Builder.Build.
		/// </summary>
		protected CameraHelper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached delegates for the Java-to-managed path. Each stays null until its Get...Handler
		/// method first runs, and every later registration reuses it.
		/// </summary>
		static Delegate cb_getCameraRotation;
		static Delegate cb_isCameraFocusing;
		static Delegate cb_isTorchOn;
		static Delegate cb_isTorchSupported;
		static Delegate cb_getMetadata;
		static Delegate cb_getRectForVisibleSurface;

		/// <summary>
		/// Java calls this when a managed subclass overrides CameraRotation. It finds the managed
		/// peer for native__this with DoNotTransfer, because that handle belongs to the caller's
		/// JNI frame. It then reads the property virtually so that the override runs.
		/// </summary>
		static int n_GetCameraRotation (IntPtr jnienv, IntPtr native__this) {
			global::Com.Renrino.Capture.Camera.CameraHelper __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CameraRotation;
		}

		/// <summary>
		/// Same lookup-then-virtual-read pattern as n_GetCameraRotation. The bool result goes back
		/// to Java as a JNI boolean through the wrapped delegate.
		/// </summary>
		static bool n_IsCameraFocusing (IntPtr jnienv, IntPtr native__this) {
			global::Com.Renrino.Capture.Camera.CameraHelper __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsCameraFocusing;
		}

		/// <summary>
		/// Torch state reaches an overriding subclass the same way. Ownership of native__this stays
		/// with Java.
		/// </summary>
		static bool n_IsTorchOn (IntPtr jnienv, IntPtr native__this) {
			global::Com.Renrino.Capture.Camera.CameraHelper __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsTorchOn;
		}

		/// <summary>
		/// Torch support, like torch state, is forwarded to the managed property, so an override
		/// can report its own answer to Java.
		/// </summary>
		static bool n_IsTorchSupported (IntPtr jnienv, IntPtr native__this) {
			global::Com.Renrino.Capture.Camera.CameraHelper __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsTorchSupported;
		}

		/// <summary>
		/// Object results must return to Java as handles. ToLocalJniHandle makes a new local
		/// reference to the Java object behind the returned Metadata, or returns a zero handle when
		/// the property yields null, which Java sees as null.
		/// </summary>
		static IntPtr n_GetMetadata (IntPtr jnienv, IntPtr native__this) {
			global::Com.Renrino.Capture.Camera.CameraHelper __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Metadata);
		}

		/// <summary>
		/// Same pattern as n_GetMetadata: the RectF from the possibly overridden property goes back
		/// as a local reference for the Java caller.
		/// </summary>
		static IntPtr n_GetRectForVisibleSurface (IntPtr jnienv, IntPtr native__this) {
			global::Com.Renrino.Capture.Camera.CameraHelper __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.RectForVisibleSurface);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraHelper']/method[@name='getCameraRotation' and count(parameter)=0]"
		public virtual unsafe int CameraRotation {
			// The third Register argument names the static method that builds the callback
			// delegate. The runtime uses it only when a managed subclass overrides this getter and
			// is registered with Java.
			[Register ("getCameraRotation", "()I", "GetGetCameraRotationHandler")]
			get {
				// The lookup key is the Java method name, a dot, then its JNI signature. "()I"
				// means no arguments and an int result, so renaming or retyping the Java method
				// means changing both parts of the key.
				const string __id = "getCameraRotation.()I";
				// Calls getCameraRotation on this object's Java peer. For a managed subclass the
				// call is made non-virtually on the Java class, so the Java implementation runs
				// instead of re-entering the managed override. The null argument pointer matches
				// the empty parameter list.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraHelper']/method[@name='isCameraFocusing' and count(parameter)=0]"
		public virtual unsafe bool IsCameraFocusing {
			[Register ("isCameraFocusing", "()Z", "GetIsCameraFocusingHandler")]
			get {
				// Signature "()Z" marks a Java boolean result, which InvokeVirtualBooleanMethod
				// turns into a bool.
				const string __id = "isCameraFocusing.()Z";
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraHelper']/method[@name='isTorchOn' and count(parameter)=0]"
		public virtual unsafe bool IsTorchOn {
			[Register ("isTorchOn", "()Z", "GetIsTorchOnHandler")]
			get {
				const string __id = "isTorchOn.()Z";
				// No managed field holds the torch state. Each read asks the Java object, so the
				// value follows any change made there, including one made by SetTorch.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraHelper']/method[@name='isTorchSupported' and count(parameter)=0]"
		public virtual unsafe bool IsTorchSupported {
			[Register ("isTorchSupported", "()Z", "GetIsTorchSupportedHandler")]
			get {
				const string __id = "isTorchSupported.()Z";
				// Support is queried from Java on every read, with no caching here. Callers that
				// check it often pay one JNI call each time.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraHelper']/method[@name='getMetadata' and count(parameter)=0]"
		public virtual unsafe global::Com.Renrino.Capture.Camera.Metadata Metadata {
			[Register ("getMetadata", "()Lcom/renrino/capture/camera/Metadata;", "GetGetMetadataHandler")]
			get {
				// The "L...;" part of the signature names the Java class of the result. A Java
				// method returning any other class would not match this key, and the lookup would
				// fail.
				const string __id = "getMetadata.()Lcom/renrino/capture/camera/Metadata;";
				// The Java call returns a local reference. TransferLocalRef lets GetObject take
				// that reference over and release it. GetObject returns the managed Metadata
				// already registered for that Java object if one exists, otherwise a new wrapper,
				// and null when Java returns null.
				return global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.Metadata> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraHelper']/method[@name='getRectForVisibleSurface' and count(parameter)=0]"
		public virtual unsafe global::Android.Graphics.RectF RectForVisibleSurface {
			[Register ("getRectForVisibleSurface", "()Landroid/graphics/RectF;", "GetGetRectForVisibleSurfaceHandler")]
			get {
				// The RectF signature uses Android's own graphics class, so the result maps onto
				// the platform's RectF wrapper type.
				const string __id = "getRectForVisibleSurface.()Landroid/graphics/RectF;";
				// The caller receives a wrapper around the Java RectF, with the same ownership
				// transfer as Metadata. Writes made through that wrapper change that Java object,
				// not a copy.
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraHelper']/method[@name='Builder' and count(parameter)=0]"
		[Register ("Builder", "()Lcom/renrino/capture/camera/CameraHelper$Builder;", "")]
		public static unsafe global::Com.Renrino.Capture.Camera.CameraHelper.Builder InvokeBuilder ()
		{
			// Static Java method named Builder. Its Register connector is empty, so it cannot be
			// overridden and is always called directly on the Java class.
			const string __id = "Builder.()Lcom/renrino/capture/camera/CameraHelper$Builder;";
			// StaticMethods invokes on the class handle rather than on an instance. The Builder it
			// returns is where configuring and creating a CameraHelper starts.
			return global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper.Builder> (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraHelper']/method[@name='deviceHasCamera' and count(parameter)=0]"
		[Register ("deviceHasCamera", "()Z", "")]
		public static unsafe bool DeviceHasCamera ()
		{
			// Answered by Java on each call with no instance involved, so it can be called before
			// any CameraHelper exists.
			const string __id = "deviceHasCamera.()Z";
			// The null argument pointer matches the empty parameter list of "()Z". The bool comes
			// straight from the Java static method.
			return _members.StaticMethods.InvokeBooleanMethod (__id, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraHelper']/method[@name='getDescriptionForErrorCode' and count(parameter)=1 and parameter[1][@type='com.renrino.capture.camera.CameraHelper.CameraError']]"
		[Register ("getDescriptionForErrorCode", "(Lcom/renrino/capture/camera/CameraHelper$CameraError;)Ljava/lang/String;", "")]
		public static unsafe string GetDescriptionForErrorCode (global::Com.Renrino.Capture.Camera.CameraHelper.CameraError p0)
		{
			// The key pairs one CameraError argument with a java.lang.String result. The "$" in
			// the type name is how JNI spells the nested enum class.
			const string __id = "getDescriptionForErrorCode.(Lcom/renrino/capture/camera/CameraHelper$CameraError;)Ljava/lang/String;";
			// stackalloc puts the one-element argument array on the stack, so each call allocates
			// nothing on the managed heap. The array lives until the method returns, which is
			// after the Java call has finished.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null p0 is sent as a zero handle, which Java receives as null. Otherwise the enum
			// constant's own Java handle is passed, so only values from CameraError's properties,
			// ValueOf or Values fit here.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// GetString converts the returned Java string to a .NET string and frees the local
			// reference. A Java null becomes a null string, so callers should allow for null.
			return JNIEnv.GetString (_members.StaticMethods.InvokeObjectMethod (__id, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraHelper']/method[@name='haveCameraPermission' and count(parameter)=0]"
		[Register ("haveCameraPermission", "()Z", "")]
		public static unsafe bool HaveCameraPermission ()
		{
			const string __id = "haveCameraPermission.()Z";
			// Same static, instance-free call shape as DeviceHasCamera. This layer does not check
			// it before Build or StartPreview, so that check is up to the caller.
			return _members.StaticMethods.InvokeBooleanMethod (__id, null);
		}

		/// <summary>
		/// Delegate cache for overrides of SetCamera2ImageBufferCount.
		/// GetSetCamera2ImageBufferCount_IHandler fills it.
		/// </summary>
		static Delegate cb_setCamera2ImageBufferCount_I;

		/// <summary>
		/// Java-to-managed entry for setCamera2ImageBufferCount. The int arrives by value and is
		/// passed unchanged to the possibly overridden managed method.
		/// </summary>
		static void n_SetCamera2ImageBufferCount_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Renrino.Capture.Camera.CameraHelper __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetCamera2ImageBufferCount (p0);
		}

		/// <summary>
		/// Builds the delegate once and keeps it in cb_getCameraRotation. The cast fixes the
		/// delegate shape to (env, this) returning int, which must match "()I". CreateDelegate
		/// wraps n_GetCameraRotation so that a managed exception is raised back into Java instead
		/// of crossing JNI unhandled.
		/// </summary>
		internal static Delegate GetGetCameraRotationHandler ()
		{
			if (cb_getCameraRotation == null)
				cb_getCameraRotation = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetCameraRotation);
			return cb_getCameraRotation;
		}

		/// <summary>
		/// Same lazy build-and-cache pattern. Func&lt;IntPtr, IntPtr, bool&gt; matches the "()Z"
		/// signature.
		/// </summary>
		internal static Delegate GetIsCameraFocusingHandler ()
		{
			if (cb_isCameraFocusing == null)
				cb_isCameraFocusing = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsCameraFocusing);
			return cb_isCameraFocusing;
		}

		/// <summary>
		/// The cached delegate for isTorchOn has the same bool shape as isCameraFocusing.
		/// </summary>
		internal static Delegate GetIsTorchOnHandler ()
		{
			if (cb_isTorchOn == null)
				cb_isTorchOn = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsTorchOn);
			return cb_isTorchOn;
		}

		/// <summary>
		/// isTorchSupported gets its delegate on first request. Later requests return the stored
		/// instance.
		/// </summary>
		internal static Delegate GetIsTorchSupportedHandler ()
		{
			if (cb_isTorchSupported == null)
				cb_isTorchSupported = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsTorchSupported);
			return cb_isTorchSupported;
		}

		/// <summary>
		/// For object results the delegate returns IntPtr, carrying the local handle produced in
		/// n_GetMetadata.
		/// </summary>
		internal static Delegate GetGetMetadataHandler ()
		{
			if (cb_getMetadata == null)
				cb_getMetadata = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMetadata);
			return cb_getMetadata;
		}

		/// <summary>
		/// The RectF getter uses the same IntPtr-returning shape as the Metadata getter.
		/// </summary>
		internal static Delegate GetGetRectForVisibleSurfaceHandler ()
		{
			if (cb_getRectForVisibleSurface == null)
				cb_getRectForVisibleSurface = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRectForVisibleSurface);
			return cb_getRectForVisibleSurface;
		}

		/// <summary>
		/// Uses Action rather than Func because setCamera2ImageBufferCount returns void. The
		/// trailing int parameter matches the "(I)V" signature.
		/// </summary>
		internal static Delegate GetSetCamera2ImageBufferCount_IHandler ()
		{
			if (cb_setCamera2ImageBufferCount_I == null)
				cb_setCamera2ImageBufferCount_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetCamera2ImageBufferCount_I);
			return cb_setCamera2ImageBufferCount_I;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraHelper']/method[@name='setCamera2ImageBufferCount' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setCamera2ImageBufferCount", "(I)V", "GetSetCamera2ImageBufferCount_IHandler")]
		public virtual unsafe void SetCamera2ImageBufferCount (int p0)
		{
			const string __id = "setCamera2ImageBufferCount.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The int is wrapped as a JNI int value with no range check, so any value, including
			// zero or a negative one, reaches Java unchanged.
			__args [0] = new JniArgumentValue (p0);
			// Void result, so nothing is converted back. Any exception thrown by the Java method
			// surfaces from this call.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Cache for the setDataListener callback delegate. Its Get...Handler is private, which
		/// still works because the runtime finds it by the name given in Register.
		/// </summary>
		static Delegate cb_setDataListener_Lcom_renrino_capture_camera_CameraDataListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraHelper']/method[@name='setDataListener' and count(parameter)=1 and parameter[1][@type='com.renrino.capture.camera.CameraDataListener']]"
		[Register ("setDataListener", "(Lcom/renrino/capture/camera/CameraDataListener;)V", "GetSetDataListener_Lcom_renrino_capture_camera_CameraDataListener_Handler")]
		public virtual unsafe void SetDataListener (global::Com.Renrino.Capture.Camera.ICameraDataListener p0)
		{
			const string __id = "setDataListener.(Lcom/renrino/capture/camera/CameraDataListener;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The listener is passed by its Java handle, so p0 must be a Java.Lang.Object that
			// implements ICameraDataListener. Any other implementation makes the cast throw
			// InvalidCastException. A null p0 is sent as a Java null.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// The Data event registers its implementor through this same method. Calling it
			// directly and using the event therefore both go through the one Java setter.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate GetSetDataListener_Lcom_renrino_capture_camera_CameraDataListener_Handler ()
		{
			if (cb_setDataListener_Lcom_renrino_capture_camera_CameraDataListener_ == null)
				cb_setDataListener_Lcom_renrino_capture_camera_CameraDataListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetDataListener_Lcom_renrino_capture_camera_CameraDataListener_);
			return cb_setDataListener_Lcom_renrino_capture_camera_CameraDataListener_;
		}

		/// <summary>
		/// Runs when Java calls setDataListener on a managed subclass. The listener handle is
		/// mapped back to its managed interface object, with a zero handle staying null, before the
		/// virtual SetDataListener runs.
		/// </summary>
		static void n_SetDataListener_Lcom_renrino_capture_camera_CameraDataListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renrino.Capture.Camera.CameraHelper __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Renrino.Capture.Camera.ICameraDataListener p0 = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.ICameraDataListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetDataListener (p0);
		}

		static Delegate cb_setErrorListener_Lcom_renrino_capture_camera_CameraErrorListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraHelper']/method[@name='setErrorListener' and count(parameter)=1 and parameter[1][@type='com.renrino.capture.camera.CameraErrorListener']]"
		[Register ("setErrorListener", "(Lcom/renrino/capture/camera/CameraErrorListener;)V", "GetSetErrorListener_Lcom_renrino_capture_camera_CameraErrorListener_Handler")]
		public virtual unsafe void SetErrorListener (global::Com.Renrino.Capture.Camera.ICameraErrorListener p0)
		{
			const string __id = "setErrorListener.(Lcom/renrino/capture/camera/CameraErrorListener;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Same null and cast rules as SetDataListener. The Error event also registers through
			// this setter.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Hands the listener to Java. From then on, errors reported by the Java object reach
			// managed code only through whatever listener Java holds.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate GetSetErrorListener_Lcom_renrino_capture_camera_CameraErrorListener_Handler ()
		{
			if (cb_setErrorListener_Lcom_renrino_capture_camera_CameraErrorListener_ == null)
				cb_setErrorListener_Lcom_renrino_capture_camera_CameraErrorListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetErrorListener_Lcom_renrino_capture_camera_CameraErrorListener_);
			return cb_setErrorListener_Lcom_renrino_capture_camera_CameraErrorListener_;
		}

		/// <summary>
		/// Mirror of the data-listener entry point, mapping the error listener handle to
		/// ICameraErrorListener before the managed call.
		/// </summary>
		static void n_SetErrorListener_Lcom_renrino_capture_camera_CameraErrorListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renrino.Capture.Camera.CameraHelper __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Renrino.Capture.Camera.ICameraErrorListener p0 = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.ICameraErrorListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetErrorListener (p0);
		}

		static Delegate cb_setSurfaceTextureListener_Landroid_view_TextureView_SurfaceTextureListener_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraHelper']/method[@name='setSurfaceTextureListener' and count(parameter)=1 and parameter[1][@type='android.view.TextureView.SurfaceTextureListener']]"
		[Register ("setSurfaceTextureListener", "(Landroid/view/TextureView$SurfaceTextureListener;)V", "GetSetSurfaceTextureListener_Landroid_view_TextureView_SurfaceTextureListener_Handler")]
		public virtual unsafe void SetSurfaceTextureListener (global::Android.Views.TextureView.ISurfaceTextureListener p0)
		{
			const string __id = "setSurfaceTextureListener.(Landroid/view/TextureView$SurfaceTextureListener;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The TextureView listener is Android's own interface, so the same Java.Lang.Object
			// cast applies, and null is sent as a Java null.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Unlike the data and error listeners, no event wraps this setter, so callers pass
			// their own listener object here.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate GetSetSurfaceTextureListener_Landroid_view_TextureView_SurfaceTextureListener_Handler ()
		{
			if (cb_setSurfaceTextureListener_Landroid_view_TextureView_SurfaceTextureListener_ == null)
				cb_setSurfaceTextureListener_Landroid_view_TextureView_SurfaceTextureListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSurfaceTextureListener_Landroid_view_TextureView_SurfaceTextureListener_);
			return cb_setSurfaceTextureListener_Landroid_view_TextureView_SurfaceTextureListener_;
		}

		/// <summary>
		/// The listener handle is wrapped as Android's ISurfaceTextureListener with no ownership
		/// transfer before it is forwarded.
		/// </summary>
		static void n_SetSurfaceTextureListener_Landroid_view_TextureView_SurfaceTextureListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renrino.Capture.Camera.CameraHelper __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.TextureView.ISurfaceTextureListener p0 = global::Java.Lang.Object.GetObject<global::Android.Views.TextureView.ISurfaceTextureListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetSurfaceTextureListener (p0);
		}

		/// <summary>
		/// Caches for the setTorch, setUIHandler, startPreview, stopPreview and triggerCenterFocus
		/// callbacks follow, each beside its n_ entry point.
		/// </summary>
		static Delegate cb_setTorch_Z;

		/// <summary>
		/// The Java boolean arrives as a bool and goes to the virtual SetTorch, so an override sees
		/// the requested state.
		/// </summary>
		static void n_SetTorch_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Renrino.Capture.Camera.CameraHelper __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetTorch (p0);
		}

		static Delegate cb_setUIHandler_Landroid_os_Handler_;

		/// <summary>
		/// The Handler handle becomes a managed Android.OS.Handler wrapper without ownership
		/// transfer, so the Java caller's reference stays valid after the call.
		/// </summary>
		static void n_SetUIHandler_Landroid_os_Handler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renrino.Capture.Camera.CameraHelper __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.Handler p0 = global::Java.Lang.Object.GetObject<global::Android.OS.Handler> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetUIHandler (p0);
		}

		static Delegate cb_startPreview;

		/// <summary>
		/// Entry points for void, no-argument methods take only the environment and the object
		/// handle.
		/// </summary>
		static void n_StartPreview (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Capture.Camera.CameraHelper __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StartPreview ();
		}

		static Delegate cb_stopPreview;

		/// <summary>
		/// stopPreview follows the same two-handle shape as startPreview.
		/// </summary>
		static void n_StopPreview (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Capture.Camera.CameraHelper __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StopPreview ();
		}

		static Delegate cb_triggerCenterFocus;

		/// <summary>
		/// triggerCenterFocus is forwarded the same way to the managed method.
		/// </summary>
		static void n_TriggerCenterFocus (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Capture.Camera.CameraHelper __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.TriggerCenterFocus ();
		}

		/// <summary>
		/// Action&lt;IntPtr, IntPtr, bool&gt; matches "(Z)V": one boolean parameter and no result.
		/// </summary>
		internal static Delegate GetSetTorch_ZHandler ()
		{
			if (cb_setTorch_Z == null)
				cb_setTorch_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetTorch_Z);
			return cb_setTorch_Z;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraHelper']/method[@name='setTorch' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setTorch", "(Z)V", "GetSetTorch_ZHandler")]
		public virtual unsafe void SetTorch (bool p0)
		{
			const string __id = "setTorch.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The bool is sent as a Java boolean. This wrapper does not read IsTorchSupported
			// first, so reading it before turning the torch on is up to the caller.
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// The Handler setter's delegate takes an IntPtr for the Handler object.
		/// </summary>
		internal static Delegate GetSetUIHandler_Landroid_os_Handler_Handler ()
		{
			if (cb_setUIHandler_Landroid_os_Handler_ == null)
				cb_setUIHandler_Landroid_os_Handler_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetUIHandler_Landroid_os_Handler_);
			return cb_setUIHandler_Landroid_os_Handler_;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraHelper']/method[@name='setUIHandler' and count(parameter)=1 and parameter[1][@type='android.os.Handler']]"
		[Register ("setUIHandler", "(Landroid/os/Handler;)V", "GetSetUIHandler_Landroid_os_Handler_Handler")]
		public virtual unsafe void SetUIHandler (global::Android.OS.Handler p0)
		{
			const string __id = "setUIHandler.(Landroid/os/Handler;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null Handler is sent as a Java null. Otherwise the Handler's own Java handle is
			// passed.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Zero-argument void delegate for startPreview, built once.
		/// </summary>
		internal static Delegate GetStartPreviewHandler ()
		{
			if (cb_startPreview == null)
				cb_startPreview = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StartPreview);
			return cb_startPreview;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraHelper']/method[@name='startPreview' and count(parameter)=0]"
		[Register ("startPreview", "()V", "GetStartPreviewHandler")]
		public virtual unsafe void StartPreview ()
		{
			const string __id = "startPreview.()V";
			// No arguments, so the argument pointer is null. Nothing here checks that listeners or
			// a surface were set first; only the Java method can reject the call.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Same caching as GetStartPreviewHandler.
		/// </summary>
		internal static Delegate GetStopPreviewHandler ()
		{
			if (cb_stopPreview == null)
				cb_stopPreview = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StopPreview);
			return cb_stopPreview;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraHelper']/method[@name='stopPreview' and count(parameter)=0]"
		[Register ("stopPreview", "()V", "GetStopPreviewHandler")]
		public virtual unsafe void StopPreview ()
		{
			const string __id = "stopPreview.()V";
			// Same call shape as StartPreview. The Data and Error implementors are not touched
			// here, so their handlers stay attached after the preview stops.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Zero-argument void delegate for triggerCenterFocus.
		/// </summary>
		internal static Delegate GetTriggerCenterFocusHandler ()
		{
			if (cb_triggerCenterFocus == null)
				cb_triggerCenterFocus = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_TriggerCenterFocus);
			return cb_triggerCenterFocus;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraHelper']/method[@name='triggerCenterFocus' and count(parameter)=0]"
		[Register ("triggerCenterFocus", "()V", "GetTriggerCenterFocusHandler")]
		public virtual unsafe void TriggerCenterFocus ()
		{
			const string __id = "triggerCenterFocus.()V";
			// Only the Java method runs, and no focus state is kept on the managed side. Read
			// IsCameraFocusing to see the Java object's current focus state.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Event over SetDataListener. All handlers are collected on one
		/// ICameraDataListenerImplementor, and only that implementor is handed to Java.
		/// </summary>
		public event EventHandler<CameraDataEventArgs> Data {
			add {
				// AddEventHandler reuses the implementor in weak_implementor_SetDataListener if it
				// is still alive. Otherwise it creates one through
				// __CreateICameraDataListenerImplementor, keeps a weak reference to it and passes
				// it to SetDataListener. Either way, the handler is then added to the
				// implementor's Handler delegate.
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Renrino.Capture.Camera.ICameraDataListener, global::Com.Renrino.Capture.Camera.ICameraDataListenerImplementor>(
						ref weak_implementor_SetDataListener,
						__CreateICameraDataListenerImplementor,
						SetDataListener,
						__h => __h.Handler += value);
			}
			remove {
				// RemoveEventHandler removes the handler. When __IsEmpty then reports no handlers
				// left, it calls SetDataListener(null), so Java no longer calls this implementor.
				// Removing a handler that was never added changes nothing.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Renrino.Capture.Camera.ICameraDataListener, global::Com.Renrino.Capture.Camera.ICameraDataListenerImplementor>(
						ref weak_implementor_SetDataListener,
						global::Com.Renrino.Capture.Camera.ICameraDataListenerImplementor.__IsEmpty,
						__v => SetDataListener (null),
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Factory handed to AddEventHandler. It runs only when no earlier implementor survives,
		/// and each new implementor is built with this CameraHelper.
		/// </summary>
		global::Com.Renrino.Capture.Camera.ICameraDataListenerImplementor __CreateICameraDataListenerImplementor ()
		{
			return new global::Com.Renrino.Capture.Camera.ICameraDataListenerImplementor (this);
		}

		/// <summary>
		/// Error notifications follow the same one-implementor scheme as Data, through
		/// SetErrorListener.
		/// </summary>
		public event EventHandler<CameraErrorEventArgs> Error {
			add {
				// Reuses a live error implementor or creates and registers a new one, then adds
				// the handler to it.
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Renrino.Capture.Camera.ICameraErrorListener, global::Com.Renrino.Capture.Camera.ICameraErrorListenerImplementor>(
						ref weak_implementor_SetErrorListener,
						__CreateICameraErrorListenerImplementor,
						SetErrorListener,
						__h => __h.Handler += value);
			}
			remove {
				// Unregisters the Java error listener by passing null once the last handler is
				// gone.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Renrino.Capture.Camera.ICameraErrorListener, global::Com.Renrino.Capture.Camera.ICameraErrorListenerImplementor>(
						ref weak_implementor_SetErrorListener,
						global::Com.Renrino.Capture.Camera.ICameraErrorListenerImplementor.__IsEmpty,
						__v => SetErrorListener (null),
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Creates the error implementor for this CameraHelper when no earlier one is alive.
		/// </summary>
		global::Com.Renrino.Capture.Camera.ICameraErrorListenerImplementor __CreateICameraErrorListenerImplementor ()
		{
			return new global::Com.Renrino.Capture.Camera.ICameraErrorListenerImplementor (this);
		}

		/// <summary>
		/// Held weakly, so this CameraHelper does not by itself keep the implementor alive. While
		/// Java holds the listener, the implementor stays reachable through its Java peer. If it is
		/// collected, the next add creates and registers a fresh one.
		/// </summary>
		global::System.WeakReference weak_implementor_SetDataListener;
		global::System.WeakReference weak_implementor_SetErrorListener;
		/// <summary>
		/// Wrapper for the Java builder. Each setter sends one option to the Java object and
		/// returns the Builder that Java hands back, so calls can be chained, and Build produces
		/// the CameraHelper.
		/// </summary>
		[global::Android.Runtime.Register ("com/renrino/capture/camera/CameraHelper$Builder", DoNotGenerateAcw=true)]
		public class Builder : global::Java.Lang.Object {
			/// <summary>
			/// Separate member table for the nested Java class, which JNI names with "$". It hides
			/// the outer _members, so Builder's calls look up methods on the builder class.
			/// </summary>
			internal new static readonly JniPeerMembers _members = new XAPeerMembers ("com/renrino/capture/camera/CameraHelper$Builder", typeof (Builder));

			/// <summary>
			/// Class handle of the nested builder class, not of CameraHelper.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Makes inherited invocations on a Builder use the builder's table.
			/// </summary>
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
			/// Wraps a Java builder handle. No public constructor exists, so a Builder comes from
			/// CameraHelper.InvokeBuilder.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraHelper.Builder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/renrino/capture/camera/CameraHelper;", "GetBuildHandler")]
			public virtual unsafe global::Com.Renrino.Capture.Camera.CameraHelper Build ()
			{
				// The result is a CameraHelper, so this key carries no builder signature.
				const string __id = "build.()Lcom/renrino/capture/camera/CameraHelper;";
				// Returns a new CameraHelper wrapper that owns the local reference. The camera
				// level, configuration listener and notify listener can be set only on the
				// Builder, because CameraHelper has no setters for them.
				return global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// These cb_ fields belong to Builder and are separate from the outer class's fields of
			/// the same names. Each caches the callback delegate for one Builder method.
			/// </summary>
			static Delegate cb_build;
			static Delegate cb_setCameraLevel_Lcom_renrino_capture_camera_CameraHelper_CameraLevel_;
			static Delegate cb_setConfigurationListener_Lcom_renrino_capture_camera_CameraConfigurationListener_;
			static Delegate cb_setDataListener_Lcom_renrino_capture_camera_CameraDataListener_;
			static Delegate cb_setErrorListener_Lcom_renrino_capture_camera_CameraErrorListener_;
			static Delegate cb_setNotifyListener_Lcom_renrino_capture_camera_CameraNotifyListener_;
			static Delegate cb_setSurfaceTextureListener_Landroid_view_TextureView_SurfaceTextureListener_;

			/// <summary>
			/// Java-to-managed entry for build on a managed subclass. The CameraHelper that results
			/// goes back as a new local reference.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Renrino.Capture.Camera.CameraHelper.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Build ());
			}

			/// <summary>
			/// Delegate that returns the built CameraHelper as an IntPtr handle.
			/// </summary>
			internal static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Build);
				return cb_build;
			}

			/// <summary>
			/// Setters return the builder, so these delegates have the shape (env, this, argument)
			/// returning an IntPtr handle, not the void Action used by CameraHelper's setters.
			/// </summary>
			static Delegate GetSetCameraLevel_Lcom_renrino_capture_camera_CameraHelper_CameraLevel_Handler ()
			{
				if (cb_setCameraLevel_Lcom_renrino_capture_camera_CameraHelper_CameraLevel_ == null)
					cb_setCameraLevel_Lcom_renrino_capture_camera_CameraHelper_CameraLevel_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetCameraLevel_Lcom_renrino_capture_camera_CameraHelper_CameraLevel_);
				return cb_setCameraLevel_Lcom_renrino_capture_camera_CameraHelper_CameraLevel_;
			}

			/// <summary>
			/// Maps the CameraLevel handle back to its managed enum wrapper before calling the
			/// virtual setter. It returns the builder's handle so that chaining still works on the
			/// Java side.
			/// </summary>
			static IntPtr n_SetCameraLevel_Lcom_renrino_capture_camera_CameraHelper_CameraLevel_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Renrino.Capture.Camera.CameraHelper.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Renrino.Capture.Camera.CameraHelper.CameraLevel p0 = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper.CameraLevel> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetCameraLevel (p0));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraHelper.Builder']/method[@name='setCameraLevel' and count(parameter)=1 and parameter[1][@type='com.renrino.capture.camera.CameraHelper.CameraLevel']]"
			[Register ("setCameraLevel", "(Lcom/renrino/capture/camera/CameraHelper$CameraLevel;)Lcom/renrino/capture/camera/CameraHelper$Builder;", "GetSetCameraLevel_Lcom_renrino_capture_camera_CameraHelper_CameraLevel_Handler")]
			public virtual unsafe global::Com.Renrino.Capture.Camera.CameraHelper.Builder SetCameraLevel (global::Com.Renrino.Capture.Camera.CameraHelper.CameraLevel p0)
			{
				const string __id = "setCameraLevel.(Lcom/renrino/capture/camera/CameraHelper$CameraLevel;)Lcom/renrino/capture/camera/CameraHelper$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// CameraLevel is sealed and built only around Java handles, so p0 is one of its
				// Java constants or null. Null is sent as a Java null.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The builder Java returns is wrapped with ownership of its local reference. If it
				// is the same Java object as this, GetObject finds the existing peer, so chaining
				// keeps using one managed instance.
				return global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper.Builder> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Delegate for the configuration-listener setter, which exists only on the builder.
			/// </summary>
			static Delegate GetSetConfigurationListener_Lcom_renrino_capture_camera_CameraConfigurationListener_Handler ()
			{
				if (cb_setConfigurationListener_Lcom_renrino_capture_camera_CameraConfigurationListener_ == null)
					cb_setConfigurationListener_Lcom_renrino_capture_camera_CameraConfigurationListener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetConfigurationListener_Lcom_renrino_capture_camera_CameraConfigurationListener_);
				return cb_setConfigurationListener_Lcom_renrino_capture_camera_CameraConfigurationListener_;
			}

			/// <summary>
			/// The configuration listener handle is wrapped as ICameraConfigurationListener before
			/// the virtual setter runs.
			/// </summary>
			static IntPtr n_SetConfigurationListener_Lcom_renrino_capture_camera_CameraConfigurationListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Renrino.Capture.Camera.CameraHelper.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Renrino.Capture.Camera.ICameraConfigurationListener p0 = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.ICameraConfigurationListener> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetConfigurationListener (p0));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraHelper.Builder']/method[@name='setConfigurationListener' and count(parameter)=1 and parameter[1][@type='com.renrino.capture.camera.CameraConfigurationListener']]"
			[Register ("setConfigurationListener", "(Lcom/renrino/capture/camera/CameraConfigurationListener;)Lcom/renrino/capture/camera/CameraHelper$Builder;", "GetSetConfigurationListener_Lcom_renrino_capture_camera_CameraConfigurationListener_Handler")]
			public virtual unsafe global::Com.Renrino.Capture.Camera.CameraHelper.Builder SetConfigurationListener (global::Com.Renrino.Capture.Camera.ICameraConfigurationListener p0)
			{
				const string __id = "setConfigurationListener.(Lcom/renrino/capture/camera/CameraConfigurationListener;)Lcom/renrino/capture/camera/CameraHelper$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Same rule as the other listener arguments: the listener must derive from
				// Java.Lang.Object, and null is sent as a Java null.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Returns the builder for chaining, with the same local-reference transfer as
				// SetCameraLevel.
				return global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper.Builder> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Delegate for the builder's data-listener setter. It differs from CameraHelper's
			/// version by returning the builder handle.
			/// </summary>
			static Delegate GetSetDataListener_Lcom_renrino_capture_camera_CameraDataListener_Handler ()
			{
				if (cb_setDataListener_Lcom_renrino_capture_camera_CameraDataListener_ == null)
					cb_setDataListener_Lcom_renrino_capture_camera_CameraDataListener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetDataListener_Lcom_renrino_capture_camera_CameraDataListener_);
				return cb_setDataListener_Lcom_renrino_capture_camera_CameraDataListener_;
			}

			/// <summary>
			/// Forwards to the managed builder setter and hands its result back to Java.
			/// </summary>
			static IntPtr n_SetDataListener_Lcom_renrino_capture_camera_CameraDataListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Renrino.Capture.Camera.CameraHelper.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Renrino.Capture.Camera.ICameraDataListener p0 = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.ICameraDataListener> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetDataListener (p0));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraHelper.Builder']/method[@name='setDataListener' and count(parameter)=1 and parameter[1][@type='com.renrino.capture.camera.CameraDataListener']]"
			[Register ("setDataListener", "(Lcom/renrino/capture/camera/CameraDataListener;)Lcom/renrino/capture/camera/CameraHelper$Builder;", "GetSetDataListener_Lcom_renrino_capture_camera_CameraDataListener_Handler")]
			public virtual unsafe global::Com.Renrino.Capture.Camera.CameraHelper.Builder SetDataListener (global::Com.Renrino.Capture.Camera.ICameraDataListener p0)
			{
				const string __id = "setDataListener.(Lcom/renrino/capture/camera/CameraDataListener;)Lcom/renrino/capture/camera/CameraHelper$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A listener set here is passed at build time. The Data event and
				// CameraHelper.SetDataListener later reach the Java camera's own setDataListener.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The returned builder is wrapped with the same ownership transfer as the other
				// setters.
				return global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper.Builder> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Delegate for the builder's error-listener setter.
			/// </summary>
			static Delegate GetSetErrorListener_Lcom_renrino_capture_camera_CameraErrorListener_Handler ()
			{
				if (cb_setErrorListener_Lcom_renrino_capture_camera_CameraErrorListener_ == null)
					cb_setErrorListener_Lcom_renrino_capture_camera_CameraErrorListener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetErrorListener_Lcom_renrino_capture_camera_CameraErrorListener_);
				return cb_setErrorListener_Lcom_renrino_capture_camera_CameraErrorListener_;
			}

			/// <summary>
			/// Maps the error listener handle to its managed interface before calling the managed
			/// setter.
			/// </summary>
			static IntPtr n_SetErrorListener_Lcom_renrino_capture_camera_CameraErrorListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Renrino.Capture.Camera.CameraHelper.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Renrino.Capture.Camera.ICameraErrorListener p0 = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.ICameraErrorListener> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetErrorListener (p0));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraHelper.Builder']/method[@name='setErrorListener' and count(parameter)=1 and parameter[1][@type='com.renrino.capture.camera.CameraErrorListener']]"
			[Register ("setErrorListener", "(Lcom/renrino/capture/camera/CameraErrorListener;)Lcom/renrino/capture/camera/CameraHelper$Builder;", "GetSetErrorListener_Lcom_renrino_capture_camera_CameraErrorListener_Handler")]
			public virtual unsafe global::Com.Renrino.Capture.Camera.CameraHelper.Builder SetErrorListener (global::Com.Renrino.Capture.Camera.ICameraErrorListener p0)
			{
				const string __id = "setErrorListener.(Lcom/renrino/capture/camera/CameraErrorListener;)Lcom/renrino/capture/camera/CameraHelper$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Same argument rule as SetErrorListener on CameraHelper: a Java.Lang.Object
				// implementation, or null.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				return global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper.Builder> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Delegate for the notify-listener setter. No member of CameraHelper itself accepts
			/// this listener.
			/// </summary>
			static Delegate GetSetNotifyListener_Lcom_renrino_capture_camera_CameraNotifyListener_Handler ()
			{
				if (cb_setNotifyListener_Lcom_renrino_capture_camera_CameraNotifyListener_ == null)
					cb_setNotifyListener_Lcom_renrino_capture_camera_CameraNotifyListener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetNotifyListener_Lcom_renrino_capture_camera_CameraNotifyListener_);
				return cb_setNotifyListener_Lcom_renrino_capture_camera_CameraNotifyListener_;
			}

			/// <summary>
			/// The notify listener handle is wrapped as ICameraNotifyListener before the managed
			/// setter runs.
			/// </summary>
			static IntPtr n_SetNotifyListener_Lcom_renrino_capture_camera_CameraNotifyListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Renrino.Capture.Camera.CameraHelper.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Renrino.Capture.Camera.ICameraNotifyListener p0 = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.ICameraNotifyListener> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetNotifyListener (p0));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraHelper.Builder']/method[@name='setNotifyListener' and count(parameter)=1 and parameter[1][@type='com.renrino.capture.camera.CameraNotifyListener']]"
			[Register ("setNotifyListener", "(Lcom/renrino/capture/camera/CameraNotifyListener;)Lcom/renrino/capture/camera/CameraHelper$Builder;", "GetSetNotifyListener_Lcom_renrino_capture_camera_CameraNotifyListener_Handler")]
			public virtual unsafe global::Com.Renrino.Capture.Camera.CameraHelper.Builder SetNotifyListener (global::Com.Renrino.Capture.Camera.ICameraNotifyListener p0)
			{
				const string __id = "setNotifyListener.(Lcom/renrino/capture/camera/CameraNotifyListener;)Lcom/renrino/capture/camera/CameraHelper$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Only the builder accepts a notify listener, so it must be set before Build.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				return global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper.Builder> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Delegate for the builder's surface-texture-listener setter.
			/// </summary>
			static Delegate GetSetSurfaceTextureListener_Landroid_view_TextureView_SurfaceTextureListener_Handler ()
			{
				if (cb_setSurfaceTextureListener_Landroid_view_TextureView_SurfaceTextureListener_ == null)
					cb_setSurfaceTextureListener_Landroid_view_TextureView_SurfaceTextureListener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetSurfaceTextureListener_Landroid_view_TextureView_SurfaceTextureListener_);
				return cb_setSurfaceTextureListener_Landroid_view_TextureView_SurfaceTextureListener_;
			}

			/// <summary>
			/// Wraps the Android listener handle and returns the builder handle from the managed
			/// setter.
			/// </summary>
			static IntPtr n_SetSurfaceTextureListener_Landroid_view_TextureView_SurfaceTextureListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Renrino.Capture.Camera.CameraHelper.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Views.TextureView.ISurfaceTextureListener p0 = global::Java.Lang.Object.GetObject<global::Android.Views.TextureView.ISurfaceTextureListener> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetSurfaceTextureListener (p0));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraHelper.Builder']/method[@name='setSurfaceTextureListener' and count(parameter)=1 and parameter[1][@type='android.view.TextureView.SurfaceTextureListener']]"
			[Register ("setSurfaceTextureListener", "(Landroid/view/TextureView$SurfaceTextureListener;)Lcom/renrino/capture/camera/CameraHelper$Builder;", "GetSetSurfaceTextureListener_Landroid_view_TextureView_SurfaceTextureListener_Handler")]
			public virtual unsafe global::Com.Renrino.Capture.Camera.CameraHelper.Builder SetSurfaceTextureListener (global::Android.Views.TextureView.ISurfaceTextureListener p0)
			{
				const string __id = "setSurfaceTextureListener.(Landroid/view/TextureView$SurfaceTextureListener;)Lcom/renrino/capture/camera/CameraHelper$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Android's TextureView listener, passed by handle.
				// CameraHelper.SetSurfaceTextureListener can replace it after Build.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				return global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper.Builder> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraHelper.CameraError']"
		[Register ("com/renrino/capture/camera/CameraHelper$CameraError", DoNotGenerateAcw=true)]
		public sealed class CameraError : global::Java.Lang.Enum {

			// Metadata.xml XPath field reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraHelper.CameraError']/field[@name='Error_Access_Exception']"
			[Register ("Error_Access_Exception")]
			public static global::Com.Renrino.Capture.Camera.CameraHelper.CameraError ErrorAccessException {
				// Each constant property reads the Java enum's static field on every access and
				// wraps it. The field key is the Java constant name plus the enum's type
				// signature.
				get { return global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper.CameraError> (_members.StaticFields.GetObjectValue ("Error_Access_Exception.Lcom/renrino/capture/camera/CameraHelper$CameraError;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraHelper.CameraError']/field[@name='Error_Camera_Already_Open']"
			[Register ("Error_Camera_Already_Open")]
			public static global::Com.Renrino.Capture.Camera.CameraHelper.CameraError ErrorCameraAlreadyOpen {
				get { return global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper.CameraError> (_members.StaticFields.GetObjectValue ("Error_Camera_Already_Open.Lcom/renrino/capture/camera/CameraHelper$CameraError;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraHelper.CameraError']/field[@name='Error_Camera_Disconnected']"
			[Register ("Error_Camera_Disconnected")]
			public static global::Com.Renrino.Capture.Camera.CameraHelper.CameraError ErrorCameraDisconnected {
				get { return global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper.CameraError> (_members.StaticFields.GetObjectValue ("Error_Camera_Disconnected.Lcom/renrino/capture/camera/CameraHelper$CameraError;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraHelper.CameraError']/field[@name='Error_Camera_Not_Available']"
			[Register ("Error_Camera_Not_Available")]
			public static global::Com.Renrino.Capture.Camera.CameraHelper.CameraError ErrorCameraNotAvailable {
				// Same static-field read as the other constants, keyed by the Java spelling with
				// underscores.
				get { return global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper.CameraError> (_members.StaticFields.GetObjectValue ("Error_Camera_Not_Available.Lcom/renrino/capture/camera/CameraHelper$CameraError;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraHelper.CameraError']/field[@name='Error_Configuration_Failed']"
			[Register ("Error_Configuration_Failed")]
			public static global::Com.Renrino.Capture.Camera.CameraHelper.CameraError ErrorConfigurationFailed {
				get { return global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper.CameraError> (_members.StaticFields.GetObjectValue ("Error_Configuration_Failed.Lcom/renrino/capture/camera/CameraHelper$CameraError;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraHelper.CameraError']/field[@name='Error_IO_Exception']"
			[Register ("Error_IO_Exception")]
			public static global::Com.Renrino.Capture.Camera.CameraHelper.CameraError ErrorIOException {
				get { return global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper.CameraError> (_members.StaticFields.GetObjectValue ("Error_IO_Exception.Lcom/renrino/capture/camera/CameraHelper$CameraError;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraHelper.CameraError']/field[@name='Error_No_Cameras_Available']"
			[Register ("Error_No_Cameras_Available")]
			public static global::Com.Renrino.Capture.Camera.CameraHelper.CameraError ErrorNoCamerasAvailable {
				get { return global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper.CameraError> (_members.StaticFields.GetObjectValue ("Error_No_Cameras_Available.Lcom/renrino/capture/camera/CameraHelper$CameraError;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraHelper.CameraError']/field[@name='None']"
			[Register ("None")]
			public static global::Com.Renrino.Capture.Camera.CameraHelper.CameraError None {
				// None is a real constant of the enum, not a C# null, so a result reporting no
				// error should be compared with this property rather than with null.
				get { return global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper.CameraError> (_members.StaticFields.GetObjectValue ("None.Lcom/renrino/capture/camera/CameraHelper$CameraError;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			/// <summary>
			/// Declared after the properties, but as a static readonly field it is initialised
			/// before any static member reads it, so the constant getters above can rely on it.
			/// </summary>
			internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/renrino/capture/camera/CameraHelper$CameraError", typeof (CameraError));

			internal static new IntPtr class_ref {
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
			/// Internal, so code outside this assembly cannot create constants. Wrappers appear
			/// only when the runtime maps Java constants.
			/// </summary>
			internal CameraError (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraHelper.CameraError']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/renrino/capture/camera/CameraHelper$CameraError;", "")]
			public static unsafe global::Com.Renrino.Capture.Camera.CameraHelper.CameraError ValueOf (string p0)
			{
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/renrino/capture/camera/CameraHelper$CameraError;";
				// NewString creates a Java string and a local reference that this method owns
				// until the finally block.
				var native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// Java's valueOf matches the exact Java constant name.
					// ValueOf("Error_IO_Exception") gives the same constant as ErrorIOException,
					// while "ErrorIOException" makes Java throw IllegalArgumentException, which
					// surfaces here as a managed exception.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper.CameraError> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Deleted in finally, so the string's local reference is freed even when Java
					// throws.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraHelper.CameraError']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/renrino/capture/camera/CameraHelper$CameraError;", "")]
			public static unsafe global::Com.Renrino.Capture.Camera.CameraHelper.CameraError[] Values ()
			{
				const string __id = "values.()[Lcom/renrino/capture/camera/CameraHelper$CameraError;";
				// GetArray copies the Java array into a new managed CameraError array and releases
				// the Java array reference. Java's values() lists the constants in the Java enum's
				// order.
				return (global::Com.Renrino.Capture.Camera.CameraHelper.CameraError[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Renrino.Capture.Camera.CameraHelper.CameraError));
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraHelper.CameraLevel']"
		[Register ("com/renrino/capture/camera/CameraHelper$CameraLevel", DoNotGenerateAcw=true)]
		public sealed class CameraLevel : global::Java.Lang.Enum {

			// Metadata.xml XPath field reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraHelper.CameraLevel']/field[@name='Camera1']"
			[Register ("Camera1")]
			public static global::Com.Renrino.Capture.Camera.CameraHelper.CameraLevel Camera1 {
				// The CameraLevel constants are the values Builder.SetCameraLevel accepts. Like
				// CameraError's, they are read from Java on each access.
				get { return global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper.CameraLevel> (_members.StaticFields.GetObjectValue ("Camera1.Lcom/renrino/capture/camera/CameraHelper$CameraLevel;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraHelper.CameraLevel']/field[@name='Camera2']"
			[Register ("Camera2")]
			public static global::Com.Renrino.Capture.Camera.CameraHelper.CameraLevel Camera2 {
				get { return global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper.CameraLevel> (_members.StaticFields.GetObjectValue ("Camera2.Lcom/renrino/capture/camera/CameraHelper$CameraLevel;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraHelper.CameraLevel']/field[@name='Camera2_Raw']"
			[Register ("Camera2_Raw")]
			public static global::Com.Renrino.Capture.Camera.CameraHelper.CameraLevel Camera2Raw {
				// The managed name drops the underscore of the Java constant Camera2_Raw, but
				// ValueOf still needs the Java spelling "Camera2_Raw".
				get { return global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper.CameraLevel> (_members.StaticFields.GetObjectValue ("Camera2_Raw.Lcom/renrino/capture/camera/CameraHelper$CameraLevel;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			/// <summary>
			/// Same initialisation rule as CameraError's table: it is ready before the constant
			/// getters use it.
			/// </summary>
			internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/renrino/capture/camera/CameraHelper$CameraLevel", typeof (CameraLevel));

			internal static new IntPtr class_ref {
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
			/// Internal for the same reason as CameraError's constructor: only Java constants
			/// produce instances.
			/// </summary>
			internal CameraLevel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraHelper.CameraLevel']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/renrino/capture/camera/CameraHelper$CameraLevel;", "")]
			public static unsafe global::Com.Renrino.Capture.Camera.CameraHelper.CameraLevel ValueOf (string p0)
			{
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/renrino/capture/camera/CameraHelper$CameraLevel;";
				// The local string reference is owned here and released in the finally block
				// below.
				var native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					// An unknown or managed-style name such as "Camera2Raw" makes Java throw. A
					// match returns the wrapper for that Java constant.
					return global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper.CameraLevel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Runs whether or not valueOf throws, so the Java string's reference is never
					// leaked.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraHelper.CameraLevel']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/renrino/capture/camera/CameraHelper$CameraLevel;", "")]
			public static unsafe global::Com.Renrino.Capture.Camera.CameraHelper.CameraLevel[] Values ()
			{
				const string __id = "values.()[Lcom/renrino/capture/camera/CameraHelper$CameraLevel;";
				// Returns every level as a new managed array in the Java enum's order, and
				// releases the Java array reference.
				return (global::Com.Renrino.Capture.Camera.CameraHelper.CameraLevel[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Renrino.Capture.Camera.CameraHelper.CameraLevel));
			}
		}

	}
}
