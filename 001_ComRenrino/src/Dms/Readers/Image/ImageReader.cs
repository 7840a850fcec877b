/*
 * Wraps a Java image reader class and its nested builder so managed code can call them through
 * JNI. Callers get a builder from InvokeBuilder, chain the setters for symbologies, detection
 * strategy, reader options and session, and then call Build. The resulting reader takes an
 * optional detection region and is then given bitmaps or camera frames, and each call returns the
 * Java result object as a managed peer. Each Java-overridable method has three parts: a cached
 * delegate, a static n_ entry point that Java calls when a managed subclass overrides the method,
 * and the public method that calls into Java.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renrino.Dms.Readers.Image
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.renrino.dms.readers.image']/class[@name='ImageReader']"
	[global::Android.Runtime.Register ("com/renrino/dms/readers/image/ImageReader", DoNotGenerateAcw=true)]
	public class ImageReader : global::Com.Renrino.Dms.Readers.BaseReader {
		/// <summary>
		/// Hides the base class_ref so that code inside this class resolves to the Java class
		/// handle for the reader itself, which comes from the shared _members lookup.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the Java.Interop runtime the member table used to look up and cache this class's
		/// method IDs, so every call below goes through the same _members instance.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, tells the base object which Java class and managed type
		/// mark the boundary between virtual and non-virtual dispatch for this wrapper.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime when it wraps a Java reader that already exists, for example the one
		/// returned by Builder.Build; transfer states who owns the incoming reference.
		/// </summary>
		protected ImageReader (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Binds the JNI class name to this managed type; method IDs are resolved lazily by the
		/// "name.signature" strings below and cached here, so a typo in a string only shows up at
		/// call time.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renrino/dms/readers/image/ImageReader", typeof (ImageReader));

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.readers.image']/class[@name='ImageReader']/method[@name='Builder' and count(parameter)=0]"
		[Register ("Builder", "()Lcom/renrino/dms/readers/image/ImageReader$Builder;", "")]
		public unsafe static global::Com.Renrino.Dms.Readers.Image.ImageReader.Builder InvokeBuilder ()
		{
			// The key has the form name.signature and must match the Java method exactly,
			// including the return type, or the lookup fails when the method is first called.
			const string __id = "Builder.()Lcom/renrino/dms/readers/image/ImageReader$Builder;";
			try {
				// No arguments, but the invoke API still expects an argument pointer, so a
				// zero-length stack array is passed.
				JniArgumentValue* __args = stackalloc JniArgumentValue [0];
				// Static call on the Java class; it returns a new local reference to the builder,
				// or a null reference.
				JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// TransferLocalRef hands the local reference to the wrapper, which releases it; a
				// null handle yields null rather than a wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Image.ImageReader.Builder> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Created at most once per process on first request and then reused, so the native
		/// registration keeps a single delegate alive.
		/// </summary>
		static Delegate cb_processBitmap_Landroid_graphics_Bitmap_;
		/// <summary>
		/// Named in the Register attribute on ProcessBitmap; a managed subclass that overrides
		/// ProcessBitmap has its Java side bound to the delegate returned here.
		/// </summary>
		static Delegate GetProcessBitmap_Landroid_graphics_Bitmap_Handler ()
		{
			// JNINativeWrapper wraps the callback so a managed exception thrown inside it is
			// passed back to Java instead of escaping across the native boundary.
			if (cb_processBitmap_Landroid_graphics_Bitmap_ == null)
				cb_processBitmap_Landroid_graphics_Bitmap_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ProcessBitmap_Landroid_graphics_Bitmap_);
			return cb_processBitmap_Landroid_graphics_Bitmap_;
		}

		/// <summary>
		/// Entry point for Java when it calls processBitmap on an instance whose managed subclass
		/// overrides ProcessBitmap; it converts the raw handles, runs the managed override and
		/// converts the result back.
		/// </summary>
		static IntPtr n_ProcessBitmap_Landroid_graphics_Bitmap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// DoNotTransfer because the references belong to the calling Java frame; the wrapper
			// must not delete them.
			global::Com.Renrino.Dms.Readers.Image.ImageReader __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Image.ImageReader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Bitmap p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Renrino.Dms.Readers.IReaderResult __ret = __this.ProcessBitmap (p0);
			// Creates a new local reference for Java to receive; a null result becomes a zero
			// handle, which Java reads as null.
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.readers.image']/class[@name='ImageReader']/method[@name='processBitmap' and count(parameter)=1 and parameter[1][@type='android.graphics.Bitmap']]"
		[Register ("processBitmap", "(Landroid/graphics/Bitmap;)Lcom/renrino/dms/readers/ReaderResult;", "GetProcessBitmap_Landroid_graphics_Bitmap_Handler")]
		public virtual unsafe global::Com.Renrino.Dms.Readers.IReaderResult ProcessBitmap (global::Android.Graphics.Bitmap p0)
		{
			// The Java method returns ReaderResult, which is surfaced here as the IReaderResult
			// interface peer.
			const string __id = "processBitmap.(Landroid/graphics/Bitmap;)Lcom/renrino/dms/readers/ReaderResult;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null bitmap is passed on as a Java null; any check on it happens on the Java
				// side.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// InvokeVirtualObjectMethod uses a non-virtual call when this is a managed
				// subclass, so an override that calls base reaches the Java implementation instead
				// of looping back into itself.
				JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The result is wrapped with ownership of the local reference; a null result comes
				// back as null.
				return global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.IReaderResult> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Same caching pattern as the bitmap handler, here for the camera frame entry point.
		/// </summary>
		static Delegate cb_processImageFrame_Lcom_renrino_capture_camera_ImageData_;
		static Delegate GetProcessImageFrame_Lcom_renrino_capture_camera_ImageData_Handler ()
		{
			if (cb_processImageFrame_Lcom_renrino_capture_camera_ImageData_ == null)
				cb_processImageFrame_Lcom_renrino_capture_camera_ImageData_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ProcessImageFrame_Lcom_renrino_capture_camera_ImageData_);
			return cb_processImageFrame_Lcom_renrino_capture_camera_ImageData_;
		}

		/// <summary>
		/// Called from Java for managed overrides of ProcessImageFrame; the frame handle is
		/// borrowed for the length of the call only.
		/// </summary>
		static IntPtr n_ProcessImageFrame_Lcom_renrino_capture_camera_ImageData_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renrino.Dms.Readers.Image.ImageReader __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Image.ImageReader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Renrino.Capture.Camera.ImageData p0 = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.ImageData> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Renrino.Dms.Readers.IReaderResult __ret = __this.ProcessImageFrame (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.readers.image']/class[@name='ImageReader']/method[@name='processImageFrame' and count(parameter)=1 and parameter[1][@type='com.renrino.capture.camera.ImageData']]"
		[Register ("processImageFrame", "(Lcom/renrino/capture/camera/ImageData;)Lcom/renrino/dms/readers/ReaderResult;", "GetProcessImageFrame_Lcom_renrino_capture_camera_ImageData_Handler")]
		public virtual unsafe global::Com.Renrino.Dms.Readers.IReaderResult ProcessImageFrame (global::Com.Renrino.Capture.Camera.ImageData p0)
		{
			// Same flow as ProcessBitmap, but the argument is the camera frame type, so both paths
			// end in the same result type.
			const string __id = "processImageFrame.(Lcom/renrino/capture/camera/ImageData;)Lcom/renrino/dms/readers/ReaderResult;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// ImageData exposes Handle directly, so no cast to Java.Lang.Object is needed;
				// null is again passed through as a Java null.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
				JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.IReaderResult> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for overrides of SetImageDetectionRegion, built once on first use.
		/// </summary>
		static Delegate cb_setImageDetectionRegion_Landroid_graphics_RectF_;
		static Delegate GetSetImageDetectionRegion_Landroid_graphics_RectF_Handler ()
		{
			if (cb_setImageDetectionRegion_Landroid_graphics_RectF_ == null)
				cb_setImageDetectionRegion_Landroid_graphics_RectF_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetImageDetectionRegion_Landroid_graphics_RectF_);
			return cb_setImageDetectionRegion_Landroid_graphics_RectF_;
		}

		/// <summary>
		/// Converts the region handle, calls the managed override and returns its ReaderError as a
		/// fresh local reference.
		/// </summary>
		static IntPtr n_SetImageDetectionRegion_Landroid_graphics_RectF_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renrino.Dms.Readers.Image.ImageReader __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Image.ImageReader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.RectF p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The outcome is a ReaderError object, not an exception, so callers must inspect the
			// returned value to learn whether the region was accepted.
			global::Com.Renrino.Dms.Readers.BaseReader.ReaderError __ret = __this.SetImageDetectionRegion (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.readers.image']/class[@name='ImageReader']/method[@name='setImageDetectionRegion' and count(parameter)=1 and parameter[1][@type='android.graphics.RectF']]"
		[Register ("setImageDetectionRegion", "(Landroid/graphics/RectF;)Lcom/renrino/dms/readers/BaseReader$ReaderError;", "GetSetImageDetectionRegion_Landroid_graphics_RectF_Handler")]
		public virtual unsafe global::Com.Renrino.Dms.Readers.BaseReader.ReaderError SetImageDetectionRegion (global::Android.Graphics.RectF p0)
		{
			// The signature returns the nested ReaderError type of BaseReader, written with a $ as
			// JNI requires for nested classes.
			const string __id = "setImageDetectionRegion.(Landroid/graphics/RectF;)Lcom/renrino/dms/readers/BaseReader$ReaderError;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null rectangle becomes a Java null; what the reader does with it is decided on
				// the Java side.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned error object is wrapped and owned by the wrapper; a null return
				// stays null.
				return global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.BaseReader.ReaderError> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.renrino.dms.readers.image']/class[@name='ImageReader.Builder']"
		[global::Android.Runtime.Register ("com/renrino/dms/readers/image/ImageReader$Builder", DoNotGenerateAcw=true)]
		public class Builder : global::Java.Lang.Object {
			/// <summary>
			/// Builder has its own member table, so this returns the handle of the nested Java
			/// builder class rather than the reader's.
			/// </summary>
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
			/// Used by the runtime to wrap a builder Java already created, such as the one from
			/// ImageReader.InvokeBuilder.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// The nested Java class name uses $, and the managed nested type is bound to it so the
			/// setters resolve against the builder class.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/renrino/dms/readers/image/ImageReader$Builder", typeof (Builder));

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.renrino.dms.readers.image']/class[@name='ImageReader.Builder']/constructor[@name='ImageReader.Builder' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			protected unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// If Handle is already set, a Java-side construction of a managed subclass has
				// bound this instance, so creating a second Java object is skipped.
				if (Handle != IntPtr.Zero)
					return;

				try {

					JniArgumentValue* __args = stackalloc JniArgumentValue [0];
					// Passing GetType() lets a managed subclass be instantiated as its own Java
					// class instead of the plain builder class.
					var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), __args);
					// The handle must be set before FinishCreateInstance so the constructor call
					// has a valid Java object to run on.
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					// Runs the Java no-argument constructor on the object allocated in the
					// previous step.
					_members.InstanceMethods.FinishCreateInstance ("()V", this, __args);
				} finally {
				}
			}

			/// <summary>
			/// Cached delegate for managed overrides of Build.
			/// </summary>
			static Delegate cb_build;
			static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Build);
				return cb_build;
			}

			/// <summary>
			/// Called by Java for a managed Build override; the returned reader is given back to
			/// Java as a new local reference.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Renrino.Dms.Readers.Image.ImageReader.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Image.ImageReader.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Renrino.Dms.Readers.Image.ImageReader __ret = __this.Build ();
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.readers.image']/class[@name='ImageReader.Builder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/renrino/dms/readers/image/ImageReader;", "GetBuildHandler")]
			public virtual unsafe global::Com.Renrino.Dms.Readers.Image.ImageReader Build ()
			{
				// The last step of the builder chain, which produces the reader whose process
				// methods are called afterwards.
				const string __id = "build.()Lcom/renrino/dms/readers/image/ImageReader;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [0];
					// The builder's state up to this point is whatever the setter calls placed on
					// the Java object; this call reads nothing from managed fields.
					JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Image.ImageReader> (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Holds the delegate for the two-argument strategy setter: an object and a Java
			/// boolean.
			/// </summary>
			static Delegate cb_setDetectionStrategy_Lcom_velnevio_readers_BaseReader_ImageDetectionType_Z;
			static Delegate GetSetDetectionStrategy_Lcom_velnevio_readers_BaseReader_ImageDetectionType_ZHandler ()
			{
				if (cb_setDetectionStrategy_Lcom_velnevio_readers_BaseReader_ImageDetectionType_Z == null)
					cb_setDetectionStrategy_Lcom_velnevio_readers_BaseReader_ImageDetectionType_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool, IntPtr>) n_SetDetectionStrategy_Lcom_velnevio_readers_BaseReader_ImageDetectionType_Z);
				return cb_setDetectionStrategy_Lcom_velnevio_readers_BaseReader_ImageDetectionType_Z;
			}

			/// <summary>
			/// The bool arrives already marshalled from the JNI boolean, while the strategy arrives
			/// as a borrowed handle that is wrapped without taking ownership.
			/// </summary>
			static IntPtr n_SetDetectionStrategy_Lcom_velnevio_readers_BaseReader_ImageDetectionType_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
			{
				global::Com.Renrino.Dms.Readers.Image.ImageReader.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Image.ImageReader.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Renrino.Dms.Readers.BaseReader.ImageDetectionType p0 = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.BaseReader.ImageDetectionType> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Com.Renrino.Dms.Readers.Image.ImageReader.Builder __ret = __this.SetDetectionStrategy (p0, p1);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.readers.image']/class[@name='ImageReader.Builder']/method[@name='setDetectionStrategy' and count(parameter)=2 and parameter[1][@type='com.renrino.dms.readers.BaseReader.ImageDetectionType'] and parameter[2][@type='boolean']]"
			[Register ("setDetectionStrategy", "(Lcom/renrino/dms/readers/BaseReader$ImageDetectionType;Z)Lcom/renrino/dms/readers/image/ImageReader$Builder;", "GetSetDetectionStrategy_Lcom_velnevio_readers_BaseReader_ImageDetectionType_ZHandler")]
			public virtual unsafe global::Com.Renrino.Dms.Readers.Image.ImageReader.Builder SetDetectionStrategy (global::Com.Renrino.Dms.Readers.BaseReader.ImageDetectionType p0, bool p1)
			{
				const string __id = "setDetectionStrategy.(Lcom/renrino/dms/readers/BaseReader$ImageDetectionType;Z)Lcom/renrino/dms/readers/image/ImageReader$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					// A null strategy is sent as a Java null and is not checked here.
					__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					// The bool is marshalled as a JNI boolean, matching the Z in the signature.
					__args [1] = new JniArgumentValue (p1);
					JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Image.ImageReader.Builder> (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Cached delegate for managed overrides of SetReaderOptions.
			/// </summary>
			static Delegate cb_setReaderOptions_Lcom_velnevio_readers_ReaderOptions_;
			static Delegate GetSetReaderOptions_Lcom_velnevio_readers_ReaderOptions_Handler ()
			{
				if (cb_setReaderOptions_Lcom_velnevio_readers_ReaderOptions_ == null)
					cb_setReaderOptions_Lcom_velnevio_readers_ReaderOptions_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetReaderOptions_Lcom_velnevio_readers_ReaderOptions_);
				return cb_setReaderOptions_Lcom_velnevio_readers_ReaderOptions_;
			}

			/// <summary>
			/// Wraps the borrowed options handle, runs the override and returns whatever builder it
			/// produces.
			/// </summary>
			static IntPtr n_SetReaderOptions_Lcom_velnevio_readers_ReaderOptions_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Renrino.Dms.Readers.Image.ImageReader.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Image.ImageReader.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Renrino.Dms.Readers.ReaderOptions p0 = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.ReaderOptions> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Com.Renrino.Dms.Readers.Image.ImageReader.Builder __ret = __this.SetReaderOptions (p0);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.readers.image']/class[@name='ImageReader.Builder']/method[@name='setReaderOptions' and count(parameter)=1 and parameter[1][@type='com.renrino.dms.readers.ReaderOptions']]"
			[Register ("setReaderOptions", "(Lcom/renrino/dms/readers/ReaderOptions;)Lcom/renrino/dms/readers/image/ImageReader$Builder;", "GetSetReaderOptions_Lcom_velnevio_readers_ReaderOptions_Handler")]
			public virtual unsafe global::Com.Renrino.Dms.Readers.Image.ImageReader.Builder SetReaderOptions (global::Com.Renrino.Dms.Readers.ReaderOptions p0)
			{
				const string __id = "setReaderOptions.(Lcom/renrino/dms/readers/ReaderOptions;)Lcom/renrino/dms/readers/image/ImageReader$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The options object is passed by its Java handle; a later change to that same
					// Java object is visible to Java if it keeps the reference.
					__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
					JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Image.ImageReader.Builder> (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Cached delegate for managed overrides of SetSdkSession.
			/// </summary>
			static Delegate cb_setSdkSession_Lcom_velnevio_SdkSession_;
			static Delegate GetSetSdkSession_Lcom_velnevio_SdkSession_Handler ()
			{
				if (cb_setSdkSession_Lcom_velnevio_SdkSession_ == null)
					cb_setSdkSession_Lcom_velnevio_SdkSession_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetSdkSession_Lcom_velnevio_SdkSession_);
				return cb_setSdkSession_Lcom_velnevio_SdkSession_;
			}

			/// <summary>
			/// Converts the session handle without taking ownership, since Java still holds it
			/// during the call.
			/// </summary>
			static IntPtr n_SetSdkSession_Lcom_velnevio_SdkSession_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Renrino.Dms.Readers.Image.ImageReader.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Image.ImageReader.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Renrino.Dms.SdkSession p0 = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.SdkSession> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Com.Renrino.Dms.Readers.Image.ImageReader.Builder __ret = __this.SetSdkSession (p0);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.readers.image']/class[@name='ImageReader.Builder']/method[@name='setSdkSession' and count(parameter)=1 and parameter[1][@type='com.renrino.dms.SdkSession']]"
			[Register ("setSdkSession", "(Lcom/renrino/dms/SdkSession;)Lcom/renrino/dms/readers/image/ImageReader$Builder;", "GetSetSdkSession_Lcom_velnevio_SdkSession_Handler")]
			public virtual unsafe global::Com.Renrino.Dms.Readers.Image.ImageReader.Builder SetSdkSession (global::Com.Renrino.Dms.SdkSession p0)
			{
				const string __id = "setSdkSession.(Lcom/renrino/dms/SdkSession;)Lcom/renrino/dms/readers/image/ImageReader$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null session is sent as a Java null; whether Build then succeeds is
					// decided on the Java side.
					__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
					JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Image.ImageReader.Builder> (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// The callback signature takes a plain int, so no object conversion is needed for the
			/// argument.
			/// </summary>
			static Delegate cb_setSymbologies_I;
			static Delegate GetSetSymbologies_IHandler ()
			{
				if (cb_setSymbologies_I == null)
					cb_setSymbologies_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetSymbologies_I);
				return cb_setSymbologies_I;
			}

			/// <summary>
			/// The int is used as given by Java and forwarded unchanged to the managed override.
			/// </summary>
			static IntPtr n_SetSymbologies_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Com.Renrino.Dms.Readers.Image.ImageReader.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Image.ImageReader.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Renrino.Dms.Readers.Image.ImageReader.Builder __ret = __this.SetSymbologies (p0);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.readers.image']/class[@name='ImageReader.Builder']/method[@name='setSymbologies' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setSymbologies", "(I)Lcom/renrino/dms/readers/image/ImageReader$Builder;", "GetSetSymbologies_IHandler")]
			public virtual unsafe global::Com.Renrino.Dms.Readers.Image.ImageReader.Builder SetSymbologies (int p0)
			{
				const string __id = "setSymbologies.(I)Lcom/renrino/dms/readers/image/ImageReader$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Sent as a JNI int exactly as supplied; no range or flag check is made here.
					__args [0] = new JniArgumentValue (p0);
					JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// Each setter wraps whatever builder Java returns; when that is the same Java
					// object, GetObject may hand back this existing peer, which keeps chained
					// calls on one builder.
					return global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Image.ImageReader.Builder> (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

		}
	}
}
