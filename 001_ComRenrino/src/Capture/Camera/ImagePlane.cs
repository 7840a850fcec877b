/*
 * Wraps a Java image-plane class whose state is a ByteBuffer plus two int strides, read and
 * written field by field over JNI. Instances come from the three public constructors, from the
 * static Allocate and AttachToPlane calls, or from the runtime through the protected handle
 * constructor. Attach, Capacity, both Copy overloads and Rewind call Java methods, and each has a
 * lazily built n_ callback that lets Java reach a managed subclass override. The Copy overloads
 * differ only in source type, so each is bound to its own JNI signature, handler and callback.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renrino.Capture.Camera
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='ImagePlane']"
	[global::Android.Runtime.Register ("com/renrino/capture/camera/ImagePlane", DoNotGenerateAcw=true)]
	public class ImagePlane : global::Java.Lang.Object {
		/// <summary>
		/// One cached delegate per overridable Java method. The two copy entries are kept apart
		/// because the overloads share a name and differ only in parameter type, and Java binds
		/// each signature separately.
		/// </summary>
		static Delegate cb_attach_Landroid_media_Image_Plane_;
		static Delegate cb_capacity;
		static Delegate cb_copy_Landroid_media_Image_Plane_;
		static Delegate cb_copy_Lcom_renrino_capture_camera_ImagePlane_;
		static Delegate cb_rewind;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='ImagePlane']/field[@name='mPixelStride']"
		[Register ("mPixelStride")]
		public int MPixelStride {
			get {
				return _members.InstanceFields.GetInt32Value ("mPixelStride.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("mPixelStride.I", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='ImagePlane']/field[@name='mPlane']"
		[Register ("mPlane")]
		public global::Java.Nio.ByteBuffer MPlane {
			get {
				// The returned ByteBuffer wrapper refers to the same Java object the field holds,
				// so its position and limit are shared with Java code using that field. The
				// wrapper owns the local reference, and a null field yields null.
				return global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (_members.InstanceFields.GetObjectValue ("mPlane.Ljava/nio/ByteBuffer;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// A null value stores Java null. The local reference is needed only for the store
				// and is released in the finally block even if SetValue throws; the field keeps
				// its own reference to the buffer.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("mPlane.Ljava/nio/ByteBuffer;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='ImagePlane']/field[@name='mRowStride']"
		[Register ("mRowStride")]
		public int MRowStride {
			get {
				return _members.InstanceFields.GetInt32Value ("mRowStride.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("mRowStride.I", this, value);
			}
		}

		/// <summary>
		/// Handle of the bound Java class, taken from the shared _members table.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// These tell the runtime which Java class and managed type this wrapper declares. A call
		/// made on a managed subclass then goes non-virtually to the Java base method, so an
		/// override that calls base does not recurse.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object it already holds, for instance the result of
		/// Allocate or AttachToPlane; transfer says whether the reference becomes owned by this
		/// wrapper.
		/// </summary>
		protected ImagePlane (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='ImagePlane']/constructor[@name='ImagePlane' and count(parameter)=1 and parameter[1][@type='android.media.Image.Plane']]"
		[Register (".ctor", "(Landroid/media/Image$Plane;)V", "")]
		public unsafe ImagePlane (global::Android.Media.Image.Plane p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means the Java side is constructing this object and only the
			// managed peer is being created, so a second Java object must not be made.
			if (Handle != IntPtr.Zero)
				return;

			var __args = stackalloc JniArgumentValue [1];
			// A null plane becomes a zero handle, so the Java constructor receives null.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/media/Image$Plane;)V", GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Landroid/media/Image$Plane;)V", this, __args);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='ImagePlane']/constructor[@name='ImagePlane' and count(parameter)=1 and parameter[1][@type='com.renrino.capture.camera.ImagePlane']]"
		[Register (".ctor", "(Lcom/renrino/capture/camera/ImagePlane;)V", "")]
		public unsafe ImagePlane (global::Com.Renrino.Capture.Camera.ImagePlane p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Allocation, binding and the constructor call keep the same order as the other
			// constructors, so the Java constructor already finds this managed peer bound. It
			// receives the source wrapper's Java handle, not a managed copy.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/renrino/capture/camera/ImagePlane;)V", GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Lcom/renrino/capture/camera/ImagePlane;)V", this, __args);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='ImagePlane']/constructor[@name='ImagePlane' and count(parameter)=3 and parameter[1][@type='java.nio.ByteBuffer'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register (".ctor", "(Ljava/nio/ByteBuffer;II)V", "")]
		public unsafe ImagePlane (global::Java.Nio.ByteBuffer p0, int p1, int p2)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Arguments go in declaration order to match (Ljava/nio/ByteBuffer;II)V: the buffer,
			// then p1, then p2.
			var __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue (p1);
			__args [2] = new JniArgumentValue (p2);
			var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/nio/ByteBuffer;II)V", GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Ljava/nio/ByteBuffer;II)V", this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='ImagePlane']/method[@name='allocate' and count(parameter)=1 and parameter[1][@type='int']]"
		[Android.Runtime.Register ("allocate", "(I)Lcom/renrino/capture/camera/ImagePlane;", "")]
		public static unsafe global::Com.Renrino.Capture.Camera.ImagePlane Allocate (int p0)
		{
			// A static call has no managed override path, so the Register attribute names no
			// handler.
			const string __id = "allocate.(I)Lcom/renrino/capture/camera/ImagePlane;";

			var __args = stackalloc JniArgumentValue [1];
			// p0 is passed unchanged as a JNI int, so any check on its value happens on the Java
			// side.
			__args [0] = new JniArgumentValue (p0);
			// The wrapper takes ownership of the returned local reference, and a null result gives
			// null.
			return global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.ImagePlane> (_members.StaticMethods.InvokeObjectMethod (__id, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// The runtime asks for this when a managed subclass overrides Attach; the delegate is
		/// built on first request and reused afterwards.
		/// </summary>
		static Delegate GetAttach_Landroid_media_Image_Plane_Handler ()
		{
			if (cb_attach_Landroid_media_Image_Plane_ == null)
				cb_attach_Landroid_media_Image_Plane_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Attach_Landroid_media_Image_Plane_);
			return cb_attach_Landroid_media_Image_Plane_;
		}

		static void n_Attach_Landroid_media_Image_Plane_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Both references belong to the JNI call frame, hence DoNotTransfer for each. The
			// plane argument is wrapped without taking ownership, so a managed override receives a
			// typed Plane.
			global::Com.Renrino.Capture.Camera.ImagePlane __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.ImagePlane> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Media.Image.Plane p0 = global::Java.Lang.Object.GetObject<global::Android.Media.Image.Plane> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Attach (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='ImagePlane']/method[@name='attach' and count(parameter)=1 and parameter[1][@type='android.media.Image.Plane']]"
		[Register ("attach", "(Landroid/media/Image$Plane;)V", "GetAttach_Landroid_media_Image_Plane_Handler")]
		public virtual unsafe void Attach (global::Android.Media.Image.Plane p0)
		{
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Dispatches through Java. For a managed subclass the runtime calls the Java base
			// method non-virtually, so an override that calls base.Attach does not come back to
			// itself.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("attach.(Landroid/media/Image$Plane;)V", this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='ImagePlane']/method[@name='attachToPlane' and count(parameter)=1 and parameter[1][@type='android.media.Image.Plane']]"
		[Android.Runtime.Register ("attachToPlane", "(Landroid/media/Image$Plane;)Lcom/renrino/capture/camera/ImagePlane;", "")]
		public static unsafe global::Com.Renrino.Capture.Camera.ImagePlane AttachToPlane (global::Android.Media.Image.Plane p0)
		{
			const string __id = "attachToPlane.(Landroid/media/Image$Plane;)Lcom/renrino/capture/camera/ImagePlane;";

			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Static Java factory: the wrapper owns the returned local reference, and a null
			// result from Java gives null.
			return global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.ImagePlane> (_members.StaticMethods.InvokeObjectMethod (__id, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate GetCapacityHandler ()
		{
			if (cb_capacity == null)
				cb_capacity = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_Capacity);
			return cb_capacity;
		}

		static int n_Capacity (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Capture.Camera.ImagePlane __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.ImagePlane> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java receives the int returned by the virtual Capacity, so a managed override's
			// value is what Java sees.
			return __this.Capacity ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='ImagePlane']/method[@name='capacity' and count(parameter)=0]"
		[Register ("capacity", "()I", "GetCapacityHandler")]
		public virtual unsafe int Capacity ()
		{
			// The value is read from the Java object at call time; nothing is cached here.
			return _members.InstanceMethods.InvokeVirtualInt32Method ("capacity.()I", this, null);
		}

		static Delegate GetCopy_Landroid_media_Image_Plane_Handler ()
		{
			if (cb_copy_Landroid_media_Image_Plane_ == null)
				cb_copy_Landroid_media_Image_Plane_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Copy_Landroid_media_Image_Plane_);
			return cb_copy_Landroid_media_Image_Plane_;
		}

		/// <summary>
		/// Invoked by Java when a managed subclass overrides Copy(Image.Plane); each overload has
		/// its own entry point because Java binds the signatures separately.
		/// </summary>
		static void n_Copy_Landroid_media_Image_Plane_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renrino.Capture.Camera.ImagePlane __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.ImagePlane> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The source plane is wrapped without taking ownership, since its reference belongs to
			// the JNI call frame.
			global::Android.Media.Image.Plane p0 = global::Java.Lang.Object.GetObject<global::Android.Media.Image.Plane> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Copy (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='ImagePlane']/method[@name='copy' and count(parameter)=1 and parameter[1][@type='android.media.Image.Plane']]"
		[Register ("copy", "(Landroid/media/Image$Plane;)V", "GetCopy_Landroid_media_Image_Plane_Handler")]
		public virtual unsafe void Copy (global::Android.Media.Image.Plane p0)
		{
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("copy.(Landroid/media/Image$Plane;)V", this, __args);
		}

		static Delegate GetCopy_Lcom_renrino_capture_camera_ImagePlane_Handler ()
		{
			if (cb_copy_Lcom_renrino_capture_camera_ImagePlane_ == null)
				cb_copy_Lcom_renrino_capture_camera_ImagePlane_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Copy_Lcom_renrino_capture_camera_ImagePlane_);
			return cb_copy_Lcom_renrino_capture_camera_ImagePlane_;
		}

		static void n_Copy_Lcom_renrino_capture_camera_ImagePlane_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renrino.Capture.Camera.ImagePlane __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.ImagePlane> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Resolving the argument as an ImagePlane sends the call to the ImagePlane overload of
			// Copy and not to the Image.Plane one.
			global::Com.Renrino.Capture.Camera.ImagePlane p0 = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.ImagePlane> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Copy (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='ImagePlane']/method[@name='copy' and count(parameter)=1 and parameter[1][@type='com.renrino.capture.camera.ImagePlane']]"
		[Register ("copy", "(Lcom/renrino/capture/camera/ImagePlane;)V", "GetCopy_Lcom_renrino_capture_camera_ImagePlane_Handler")]
		public virtual unsafe void Copy (global::Com.Renrino.Capture.Camera.ImagePlane p0)
		{
			var __args = stackalloc JniArgumentValue [1];
			// The parameter is already an ImagePlane, so its Handle is read without the cast used
			// by the other overload; null is passed as Java null.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("copy.(Lcom/renrino/capture/camera/ImagePlane;)V", this, __args);
		}

		static Delegate GetRewindHandler ()
		{
			if (cb_rewind == null)
				cb_rewind = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Rewind);
			return cb_rewind;
		}

		static void n_Rewind (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Capture.Camera.ImagePlane __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.ImagePlane> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Dispatches to the virtual Rewind, so a managed override runs when Java calls rewind
			// on this object.
			__this.Rewind ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='ImagePlane']/method[@name='rewind' and count(parameter)=0]"
		[Register ("rewind", "()V", "GetRewindHandler")]
		public virtual unsafe void Rewind ()
		{
			// The Java rewind takes no arguments, hence the null argument pointer.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("rewind.()V", this, null);
		}

		/// <summary>
		/// The class name string must match the Register attribute on the type, because every field
		/// and method key above is looked up in this table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renrino/capture/camera/ImagePlane", typeof (ImagePlane));
	}
}
