/*
 * Exposes a Java video-capture reader and its nested builder to managed code through JNI. Each
 * managed call packs its arguments into a stack-allocated JniArgumentValue array and dispatches by
 * a JNI name-plus-signature string through a shared JniPeerMembers table. Returned Java references
 * are wrapped into managed peers that take ownership of the local reference. In the other
 * direction, each virtual method has a lazily cached delegate, a handler getter named in its
 * Register attribute, and a static n_ callback, so Java calls reach a managed override. Typical
 * use is InvokeBuilder, then chained setters, then Build, then AttachCamera, ProcessImageFrame,
 * SetImageDetectionRegion and finally ReleaseCamera.
 */
using System;

using Android.Runtime;

using Com.Renrino.Dms.Readers;

using Java.Interop;
using Java.Lang;


namespace Com.Renrino.Dms.Readers.Image
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.renrino.dms.readers.image']/class[@name='VideoCaptureReader']"
	[global::Android.Runtime.Register ("com/renrino/dms/readers/image/VideoCaptureReader", DoNotGenerateAcw=true)]
	public class VideoCaptureReader : global::Com.Renrino.Dms.Readers.BaseCaptureReader {
		/// <summary>
		/// Binds the Java class name to this managed type; every static and instance call below
		/// resolves its method ID through this table. class_ref, ThresholdClass and ThresholdType
		/// also read from it, so the class name must match the Java class exactly or every lookup
		/// fails.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renrino/dms/readers/image/VideoCaptureReader", typeof (VideoCaptureReader));

		// Metadata.xml XPath class reference: path="/api/package[@name='com.renrino.dms.readers.image']/class[@name='VideoCaptureReader']/method[@name='Builder'][@descriptor='()Lcom/renrino/dms/readers/image/VideoCaptureReader$Builder;']"
		[global::Android.Runtime.Register ("Builder", "()Lcom/renrino/dms/readers/image/VideoCaptureReader$Builder;", "")]
		public static unsafe global::Com.Renrino.Dms.Readers.Image.VideoCaptureReader.Builder? InvokeBuilder ()
		{
			// The static Java method takes no arguments, so null is passed for the argument list.
			// TransferLocalRef hands the returned local reference to the managed wrapper so it is
			// not leaked, and a zero handle from a null Java result comes back as null.
			return Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Image.VideoCaptureReader.Builder> (_members.StaticMethods.InvokeObjectMethod ("Builder.()Lcom/renrino/dms/readers/image/VideoCaptureReader$Builder;", null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// The new modifier hides the base class's class_ref so code asking this type gets the JNI
		/// reference of this Java class rather than the parent's.
		/// </summary>
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returning this type's own table makes base-class helpers look up methods on this Java
		/// class, not on the base capture reader's.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, names the Java class and managed type these bindings stand
		/// for, which the base runtime compares against the object's actual type when dispatching
		/// calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime when wrapping an existing Java object, for example from GetObject;
		/// transfer decides whether this wrapper takes over the reference or leaves it with the
		/// caller.
		/// </summary>
		protected VideoCaptureReader (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached once the first time the handler getter runs, so repeated native registrations
		/// reuse one delegate instead of allocating a new one.
		/// </summary>
		static Delegate? cb_attachCamera_Lcom_renrino_capture_camera_CameraHelper_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on AttachCamera; the runtime calls it only when a
		/// managed subclass overrides AttachCamera and must be registered as the Java method's
		/// implementation.
		/// </summary>
		static Delegate GetAttachCamera_Lcom_renrino_capture_camera_CameraHelper_Handler ()
		{
			if (cb_attachCamera_Lcom_renrino_capture_camera_CameraHelper_ == null)
				cb_attachCamera_Lcom_renrino_capture_camera_CameraHelper_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_AttachCamera_Lcom_renrino_capture_camera_CameraHelper_));
			return cb_attachCamera_Lcom_renrino_capture_camera_CameraHelper_;
		}

		/// <summary>
		/// Entry point for Java calling attachCamera on a managed subclass. DoNotTransfer is used
		/// for both references because they belong to the Java caller's frame, and calling the
		/// virtual member lets the override run.
		/// </summary>
		static void n_AttachCamera_Lcom_renrino_capture_camera_CameraHelper_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Image.VideoCaptureReader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.AttachCamera (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.readers.image']/class[@name='VideoCaptureReader']/method[@name='attachCamera' and count(parameter)=1 and parameter[1][@type='com.renrino.capture.camera.CameraHelper']]"
		[global::Android.Runtime.Register ("attachCamera", "(Lcom/renrino/capture/camera/CameraHelper;)V", "GetAttachCamera_Lcom_renrino_capture_camera_CameraHelper_Handler")]
		public virtual unsafe void AttachCamera (global::Com.Renrino.Capture.Camera.CameraHelper? p0)
		{
			// The id joins the Java method name and JNI signature; it must agree with the
			// signature in the Register attribute above or the method lookup fails.
			const string __id = "attachCamera.(Lcom/renrino/capture/camera/CameraHelper;)V";
			// One slot because the Java method takes exactly one parameter; stackalloc is why the
			// method is marked unsafe.
			var __args = stackalloc JniArgumentValue [1];
			// A null camera helper is sent as a zero handle, which Java receives as null.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Virtual dispatch means a Java subclass's override of attachCamera runs, not only
			// this class's implementation.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Lazily filled cache for the processImageFrame callback delegate, same pattern as the
		/// attachCamera one.
		/// </summary>
		static Delegate? cb_processImageFrame_Lcom_renrino_capture_camera_ImageData_;
#pragma warning disable 0169
		/// <summary>
		/// Only invoked for managed subclasses overriding ProcessImageFrame, when the runtime
		/// registers native methods for them.
		/// </summary>
		static Delegate GetProcessImageFrame_Lcom_renrino_capture_camera_ImageData_Handler ()
		{
			if (cb_processImageFrame_Lcom_renrino_capture_camera_ImageData_ == null)
				cb_processImageFrame_Lcom_renrino_capture_camera_ImageData_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_ProcessImageFrame_Lcom_renrino_capture_camera_ImageData_));
			return cb_processImageFrame_Lcom_renrino_capture_camera_ImageData_;
		}

		/// <summary>
		/// Java calls this with raw references; both are wrapped without taking ownership before
		/// the managed ProcessImageFrame is called.
		/// </summary>
		static void n_ProcessImageFrame_Lcom_renrino_capture_camera_ImageData_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Image.VideoCaptureReader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.ImageData> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.ProcessImageFrame (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.readers.image']/class[@name='VideoCaptureReader']/method[@name='processImageFrame' and count(parameter)=1 and parameter[1][@type='com.renrino.capture.camera.ImageData']]"
		[global::Android.Runtime.Register ("processImageFrame", "(Lcom/renrino/capture/camera/ImageData;)V", "GetProcessImageFrame_Lcom_renrino_capture_camera_ImageData_Handler")]
		public virtual unsafe void ProcessImageFrame (global::Com.Renrino.Capture.Camera.ImageData? p0)
		{
			// Name and signature must stay identical to the Register attribute, since the lookup
			// is done by this string.
			const string __id = "processImageFrame.(Lcom/renrino/capture/camera/ImageData;)V";
			var __args = stackalloc JniArgumentValue [1];
			// The frame object's handle is passed straight through, and a null frame becomes Java
			// null.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Processing happens on the Java side; the call returns nothing, so any detection
			// results reach the app through the listener set on the builder rather than through
			// this method.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Cached delegate for the parameterless releaseCamera callback; the Action takes only the
		/// environment and this-pointer.
		/// </summary>
		static Delegate? cb_releaseCamera;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter for ReleaseCamera, resolved by name from the Register attribute during
		/// subclass registration.
		/// </summary>
		static Delegate GetReleaseCameraHandler ()
		{
			if (cb_releaseCamera == null)
				cb_releaseCamera = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ReleaseCamera);
			return cb_releaseCamera;
		}

		/// <summary>
		/// Wraps the Java this-pointer without owning it and forwards straight to the virtual
		/// ReleaseCamera.
		/// </summary>
		static void n_ReleaseCamera (IntPtr jnienv, IntPtr native__this)
		{
			global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Image.VideoCaptureReader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.ReleaseCamera ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.readers.image']/class[@name='VideoCaptureReader']/method[@name='releaseCamera' and count(parameter)=0]"
		[global::Android.Runtime.Register ("releaseCamera", "()V", "GetReleaseCameraHandler")]
		public virtual unsafe void ReleaseCamera ()
		{
			// The no-argument signature ()V means no argument array is allocated.
			const string __id = "releaseCamera.()V";
			// Null is passed for the arguments since the Java method takes none.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// The delegate type is a Func because setImageDetectionRegion returns an object, unlike
		/// the void callbacks above.
		/// </summary>
		static Delegate? cb_setImageDetectionRegion_Landroid_graphics_RectF_;
#pragma warning disable 0169
		/// <summary>
		/// Handler getter for SetImageDetectionRegion overrides, created on first use and reused
		/// after.
		/// </summary>
		static Delegate GetSetImageDetectionRegion_Landroid_graphics_RectF_Handler ()
		{
			if (cb_setImageDetectionRegion_Landroid_graphics_RectF_ == null)
				cb_setImageDetectionRegion_Landroid_graphics_RectF_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetImageDetectionRegion_Landroid_graphics_RectF_);
			return cb_setImageDetectionRegion_Landroid_graphics_RectF_;
		}

		/// <summary>
		/// Runs the managed override and converts its ReaderError result into a new local reference
		/// for Java; a null result becomes a zero handle.
		/// </summary>
		static IntPtr n_SetImageDetectionRegion_Landroid_graphics_RectF_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Image.VideoCaptureReader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The RectF region is wrapped without ownership, so the Java caller still controls the
			// rectangle's lifetime.
			var p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.RectF> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.SetImageDetectionRegion (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.readers.image']/class[@name='VideoCaptureReader']/method[@name='setImageDetectionRegion' and count(parameter)=1 and parameter[1][@type='android.graphics.RectF']]"
		[global::Android.Runtime.Register ("setImageDetectionRegion", "(Landroid/graphics/RectF;)Lcom/renrino/dms/readers/BaseReader$ReaderError;", "GetSetImageDetectionRegion_Landroid_graphics_RectF_Handler")]
		public virtual unsafe global::Com.Renrino.Dms.Readers.BaseReader.ReaderError? SetImageDetectionRegion (global::Android.Graphics.RectF? p0)
		{
			// The return part of the signature is the nested ReaderError type, written with a
			// dollar sign as JNI requires.
			const string __id = "setImageDetectionRegion.(Landroid/graphics/RectF;)Lcom/renrino/dms/readers/BaseReader$ReaderError;";
			var __args = stackalloc JniArgumentValue [1];
			// A null region is sent to Java as null; the shown code passes it on without checking.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// The ReaderError local reference is taken over by the wrapper through
			// TransferLocalRef, and a null Java result yields null.
			return Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.BaseReader.ReaderError> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}
		// Metadata.xml XPath class reference: path="/api/package[@name='com.renrino.dms.readers.image']/class[@name='VideoCaptureReader$Builder']"
		[global::Android.Runtime.Register ("com/renrino/dms/readers/image/VideoCaptureReader$Builder", DoNotGenerateAcw=true)]
		public class Builder : global::Java.Lang.Object {
			/// <summary>
			/// A separate table for the nested Java class, whose JNI name uses a dollar sign; the
			/// outer reader's table cannot resolve builder methods.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/renrino/dms/readers/image/VideoCaptureReader$Builder", typeof (Builder));

			/// <summary>
			/// Hides the inherited class_ref so it yields the builder's Java class reference.
			/// </summary>
			internal static new IntPtr class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Returning the builder's own table routes base-class lookups to the nested Java
			/// class.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// ThresholdClass and ThresholdType here describe the builder class, independent of the
			/// reader's values.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wrapping constructor used by GetObject when Java returns a builder, as InvokeBuilder
			/// and every setter do.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.renrino.dms.readers.image']/class[@name='VideoCaptureReader$Builder']/constructor[@name='VideoCaptureReader.Builder' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			protected unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A nonzero handle means a Java peer is already attached, so creating another
				// would orphan a second Java object.
				if (Handle != IntPtr.Zero)
					return;

				const string __id = "()V";
				try {
					// Starts creation with GetType, so a managed subclass gets the Java class
					// registered for its own type rather than the base builder.
					var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
					// The handle must be set before FinishCreateInstance, which needs this wrapper
					// bound to the new Java object; TransferLocalRef gives the wrapper ownership.
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					// Runs the no-argument Java constructor on the object just allocated,
					// completing construction.
					_members.InstanceMethods.FinishCreateInstance (__id, this, null);
				} finally {
				}
			}

			/// <summary>
			/// Cached delegate for the build callback, which returns a handle and so is a Func.
			/// </summary>
			static Delegate? cb_build;
#pragma warning disable 0169
			/// <summary>
			/// Handler getter for Build overrides, resolved by name from the Register attribute.
			/// </summary>
			static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Build);
				return cb_build;
			}

			/// <summary>
			/// Calls the managed Build and returns its reader as a fresh local reference, or zero
			/// when it returns null.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				var __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Image.VideoCaptureReader.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var __ret = __this.Build ();
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.readers.image']/class[@name='VideoCaptureReader$Builder']/method[@name='build' and count(parameter)=0]"
			[global::Android.Runtime.Register ("build", "()Lcom/renrino/dms/readers/image/VideoCaptureReader;", "GetBuildHandler")]
			public virtual unsafe global::Com.Renrino.Dms.Readers.Image.VideoCaptureReader? Build ()
			{
				// Signature for the no-argument build call, returning the outer reader class.
				const string __id = "build.()Lcom/renrino/dms/readers/image/VideoCaptureReader;";
				// The reader wrapper takes ownership of the returned local reference;
				// configuration from the earlier setter calls lives on the Java builder, not on
				// this managed wrapper.
				return Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Image.VideoCaptureReader> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Cached delegate for setCameraHelper callbacks.
			/// </summary>
			static Delegate? cb_setCameraHelper_Lcom_renrino_capture_camera_CameraHelper_;
#pragma warning disable 0169
			/// <summary>
			/// Handler getter for SetCameraHelper overrides, created once on first request.
			/// </summary>
			static Delegate GetSetCameraHelper_Lcom_renrino_capture_camera_CameraHelper_Handler ()
			{
				if (cb_setCameraHelper_Lcom_renrino_capture_camera_CameraHelper_ == null)
					cb_setCameraHelper_Lcom_renrino_capture_camera_CameraHelper_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetCameraHelper_Lcom_renrino_capture_camera_CameraHelper_);
				return cb_setCameraHelper_Lcom_renrino_capture_camera_CameraHelper_;
			}

			/// <summary>
			/// Wraps the builder and camera helper without ownership, runs the override, and hands
			/// its returned builder back as a new local reference.
			/// </summary>
			static IntPtr n_SetCameraHelper_Lcom_renrino_capture_camera_CameraHelper_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Image.VideoCaptureReader.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var p0 = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.CameraHelper> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				var __ret = __this.SetCameraHelper (p0);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.readers.image']/class[@name='VideoCaptureReader$Builder']/method[@name='setCameraHelper' and count(parameter)=1 and parameter[1][@type='com.renrino.capture.camera.CameraHelper']]"
			[global::Android.Runtime.Register ("setCameraHelper", "(Lcom/renrino/capture/camera/CameraHelper;)Lcom/renrino/dms/readers/image/VideoCaptureReader$Builder;", "GetSetCameraHelper_Lcom_renrino_capture_camera_CameraHelper_Handler")]
			public virtual unsafe global::Com.Renrino.Dms.Readers.Image.VideoCaptureReader.Builder? SetCameraHelper (global::Com.Renrino.Capture.Camera.CameraHelper? p0)
			{
				// The signature returns the builder type, which is what makes the setters
				// chainable.
				const string __id = "setCameraHelper.(Lcom/renrino/capture/camera/CameraHelper;)Lcom/renrino/dms/readers/image/VideoCaptureReader$Builder;";
				var __args = stackalloc JniArgumentValue [1];
				// A null camera helper is forwarded to Java as null.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The builder returned by Java is wrapped with ownership of its local reference;
				// callers chain on this returned object.
				return Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Image.VideoCaptureReader.Builder> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Cached delegate for the two-argument setDetectionStrategy callback; the trailing Z
			/// in its name is the JNI code for a boolean parameter.
			/// </summary>
			static Delegate? cb_setDetectionStrategy_Lcom_renrino_dms_readers_BaseReader_ImageDetectionType_Z;
#pragma warning disable 0169
			/// <summary>
			/// The delegate takes a bool for the second argument because a JNI boolean is a
			/// primitive, not a reference.
			/// </summary>
			static Delegate GetSetDetectionStrategy_Lcom_renrino_dms_readers_BaseReader_ImageDetectionType_ZHandler ()
			{
				if (cb_setDetectionStrategy_Lcom_renrino_dms_readers_BaseReader_ImageDetectionType_Z == null)
					cb_setDetectionStrategy_Lcom_renrino_dms_readers_BaseReader_ImageDetectionType_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool, IntPtr>) n_SetDetectionStrategy_Lcom_renrino_dms_readers_BaseReader_ImageDetectionType_Z);
				return cb_setDetectionStrategy_Lcom_renrino_dms_readers_BaseReader_ImageDetectionType_Z;
			}

			/// <summary>
			/// p1 arrives already as a bool and needs no wrapping, unlike the detection type in
			/// native_p0.
			/// </summary>
			static IntPtr n_SetDetectionStrategy_Lcom_renrino_dms_readers_BaseReader_ImageDetectionType_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
			{
				var __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Image.VideoCaptureReader.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var p0 = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.BaseReader.ImageDetectionType> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				var __ret = __this.SetDetectionStrategy (p0, p1);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.readers.image']/class[@name='VideoCaptureReader$Builder']/method[@name='setDetectionStrategy' and count(parameter)=2 and parameter[1][@type='com.renrino.dms.readers.BaseReader.ImageDetectionType'] and parameter[2][@type='boolean']]"
			[global::Android.Runtime.Register ("setDetectionStrategy", "(Lcom/renrino/dms/readers/BaseReader$ImageDetectionType;Z)Lcom/renrino/dms/readers/image/VideoCaptureReader$Builder;", "GetSetDetectionStrategy_Lcom_renrino_dms_readers_BaseReader_ImageDetectionType_ZHandler")]
			public virtual unsafe global::Com.Renrino.Dms.Readers.Image.VideoCaptureReader.Builder? SetDetectionStrategy (global::Com.Renrino.Dms.Readers.BaseReader.ImageDetectionType? p0, bool p1)
			{
				const string __id = "setDetectionStrategy.(Lcom/renrino/dms/readers/BaseReader$ImageDetectionType;Z)Lcom/renrino/dms/readers/image/VideoCaptureReader$Builder;";
				// Two slots, one per Java parameter, filled in declaration order.
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The bool is stored directly in the argument as a JNI boolean value.
				__args [1] = new JniArgumentValue (p1);
				// The returned builder reference is owned by the new wrapper, allowing further
				// chained calls.
				return Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Image.VideoCaptureReader.Builder> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Cached delegate for setReaderOptions callbacks.
			/// </summary>
			static Delegate? cb_setReaderOptions_Lcom_renrino_dms_readers_ReaderOptions_;
#pragma warning disable 0169
			/// <summary>
			/// Handler getter for SetReaderOptions overrides, resolved through the Register
			/// attribute.
			/// </summary>
			static Delegate GetSetReaderOptions_Lcom_renrino_dms_readers_ReaderOptions_Handler ()
			{
				if (cb_setReaderOptions_Lcom_renrino_dms_readers_ReaderOptions_ == null)
					cb_setReaderOptions_Lcom_renrino_dms_readers_ReaderOptions_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetReaderOptions_Lcom_renrino_dms_readers_ReaderOptions_);
				return cb_setReaderOptions_Lcom_renrino_dms_readers_ReaderOptions_;
			}

			/// <summary>
			/// Forwards a Java call to the managed SetReaderOptions and returns its builder as a
			/// local reference.
			/// </summary>
			static IntPtr n_SetReaderOptions_Lcom_renrino_dms_readers_ReaderOptions_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Image.VideoCaptureReader.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var p0 = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.ReaderOptions> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				var __ret = __this.SetReaderOptions (p0);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.readers.image']/class[@name='VideoCaptureReader$Builder']/method[@name='setReaderOptions' and count(parameter)=1 and parameter[1][@type='com.renrino.dms.readers.ReaderOptions']]"
			[global::Android.Runtime.Register ("setReaderOptions", "(Lcom/renrino/dms/readers/ReaderOptions;)Lcom/renrino/dms/readers/image/VideoCaptureReader$Builder;", "GetSetReaderOptions_Lcom_renrino_dms_readers_ReaderOptions_Handler")]
			public virtual unsafe global::Com.Renrino.Dms.Readers.Image.VideoCaptureReader.Builder? SetReaderOptions (global::Com.Renrino.Dms.Readers.ReaderOptions? p0)
			{
				// Name and signature must match the Register attribute above, character for
				// character.
				const string __id = "setReaderOptions.(Lcom/renrino/dms/readers/ReaderOptions;)Lcom/renrino/dms/readers/image/VideoCaptureReader$Builder;";
				var __args = stackalloc JniArgumentValue [1];
				// Null options become a zero handle, passed to Java as null.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				return Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Image.VideoCaptureReader.Builder> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Cached delegate for setResultListener callbacks.
			/// </summary>
			static Delegate? cb_setResultListener_Lcom_renrino_dms_readers_ResultListener_;
#pragma warning disable 0169
			/// <summary>
			/// Handler getter for SetResultListener overrides, created once and reused.
			/// </summary>
			static Delegate GetSetResultListener_Lcom_renrino_dms_readers_ResultListener_Handler ()
			{
				if (cb_setResultListener_Lcom_renrino_dms_readers_ResultListener_ == null)
					cb_setResultListener_Lcom_renrino_dms_readers_ResultListener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetResultListener_Lcom_renrino_dms_readers_ResultListener_);
				return cb_setResultListener_Lcom_renrino_dms_readers_ResultListener_;
			}

			/// <summary>
			/// The listener arrives as a Java reference and is wrapped as the managed interface
			/// type without taking ownership.
			/// </summary>
			static IntPtr n_SetResultListener_Lcom_renrino_dms_readers_ResultListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Image.VideoCaptureReader.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// GetObject resolves the raw reference to the IResultListener interface, so the
				// managed override receives an interface value.
				var p0 = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.IResultListener> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				var __ret = __this.SetResultListener (p0);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.readers.image']/class[@name='VideoCaptureReader$Builder']/method[@name='setResultListener' and count(parameter)=1 and parameter[1][@type='com.renrino.dms.readers.ResultListener']]"
			[global::Android.Runtime.Register ("setResultListener", "(Lcom/renrino/dms/readers/ResultListener;)Lcom/renrino/dms/readers/image/VideoCaptureReader$Builder;", "GetSetResultListener_Lcom_renrino_dms_readers_ResultListener_Handler")]
			public virtual unsafe global::Com.Renrino.Dms.Readers.Image.VideoCaptureReader.Builder? SetResultListener (global::Com.Renrino.Dms.Readers.IResultListener? p0)
			{
				const string __id = "setResultListener.(Lcom/renrino/dms/readers/ResultListener;)Lcom/renrino/dms/readers/image/VideoCaptureReader$Builder;";
				var __args = stackalloc JniArgumentValue [1];
				// The explicit cast means a non-null listener must also derive from
				// Java.Lang.Object; a plain managed class implementing only the interface throws
				// InvalidCastException here.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				return Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Image.VideoCaptureReader.Builder> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Cached delegate for setSdkSession callbacks.
			/// </summary>
			static Delegate? cb_setSdkSession_Lcom_renrino_dms_SdkSession_;
#pragma warning disable 0169
			/// <summary>
			/// Handler getter for SetSdkSession overrides, built lazily on first use.
			/// </summary>
			static Delegate GetSetSdkSession_Lcom_renrino_dms_SdkSession_Handler ()
			{
				if (cb_setSdkSession_Lcom_renrino_dms_SdkSession_ == null)
					cb_setSdkSession_Lcom_renrino_dms_SdkSession_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetSdkSession_Lcom_renrino_dms_SdkSession_);
				return cb_setSdkSession_Lcom_renrino_dms_SdkSession_;
			}

			/// <summary>
			/// Wraps the builder and session without owning them, runs the override, and returns
			/// the resulting builder reference.
			/// </summary>
			static IntPtr n_SetSdkSession_Lcom_renrino_dms_SdkSession_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Image.VideoCaptureReader.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var p0 = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.SdkSession> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				var __ret = __this.SetSdkSession (p0);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.readers.image']/class[@name='VideoCaptureReader$Builder']/method[@name='setSdkSession' and count(parameter)=1 and parameter[1][@type='com.renrino.dms.SdkSession']]"
			[global::Android.Runtime.Register ("setSdkSession", "(Lcom/renrino/dms/SdkSession;)Lcom/renrino/dms/readers/image/VideoCaptureReader$Builder;", "GetSetSdkSession_Lcom_renrino_dms_SdkSession_Handler")]
			public virtual unsafe global::Com.Renrino.Dms.Readers.Image.VideoCaptureReader.Builder? SetSdkSession (global::Com.Renrino.Dms.SdkSession? p0)
			{
				// The session class sits in a different Java package from the readers, as the
				// signature shows.
				const string __id = "setSdkSession.(Lcom/renrino/dms/SdkSession;)Lcom/renrino/dms/readers/image/VideoCaptureReader$Builder;";
				var __args = stackalloc JniArgumentValue [1];
				// A null session is passed to Java as null.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				return Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Image.VideoCaptureReader.Builder> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			}

			static Delegate? cb_setSymbologies_I;
#pragma warning disable 0169
			/// <summary>
			/// The delegate takes a plain int, because JNI passes primitives by value rather than
			/// as references.
			/// </summary>
			static Delegate GetSetSymbologies_IHandler ()
			{
				if (cb_setSymbologies_I == null)
					cb_setSymbologies_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetSymbologies_I);
				return cb_setSymbologies_I;
			}

			/// <summary>
			/// The int arrives as a value, so only the builder needs wrapping before the override
			/// is called.
			/// </summary>
			static IntPtr n_SetSymbologies_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				var __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Image.VideoCaptureReader.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				var __ret = __this.SetSymbologies (p0);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.readers.image']/class[@name='VideoCaptureReader$Builder']/method[@name='setSymbologies' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("setSymbologies", "(I)Lcom/renrino/dms/readers/image/VideoCaptureReader$Builder;", "GetSetSymbologies_IHandler")]
			public virtual unsafe global::Com.Renrino.Dms.Readers.Image.VideoCaptureReader.Builder? SetSymbologies (int p0)
			{
				const string __id = "setSymbologies.(I)Lcom/renrino/dms/readers/image/VideoCaptureReader$Builder;";
				var __args = stackalloc JniArgumentValue [1];
				// The int is stored directly as a JNI int argument, with no handle conversion.
				__args [0] = new JniArgumentValue (p0);
				// Like the other setters, the returned builder wrapper takes ownership of its
				// local reference.
				return Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Image.VideoCaptureReader.Builder> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			}

		}
	}
}
