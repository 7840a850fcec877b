/*
 * Exposes a Java camera-frame class to managed code: each property reads or writes one Java
 * instance field over JNI, the two virtual getters call Java methods, and AttachToImage calls a
 * Java static factory. Every member goes through the single static _members table, which binds the
 * Java class name to this managed type and finds each field or method by a name-plus-signature
 * key. When a managed subclass overrides ImageBufferSize or IsRepackageRequired, Java reaches the
 * override through the cached n_ callbacks. Construction creates the Java object, binds its handle
 * to this wrapper, and only then runs the Java constructor.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Renrino.Capture.Camera
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='ImageData']"
	[global::Android.Runtime.Register ("com/renrino/capture/camera/ImageData", DoNotGenerateAcw=true)]
	public class ImageData : global::Java.Lang.Object {
		/// <summary>
		/// These callback delegates start as null and are built once, by the handler methods below,
		/// the first time the runtime asks for them to bind a managed override; later requests
		/// reuse the same delegate.
		/// </summary>
		static Delegate cb_getImageBufferSize;
		static Delegate cb_isRepackageRequired;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='ImageData']/field[@name='mCaptureMeta']"
		[Register ("mCaptureMeta")]
		public global::Android.Hardware.Camera2.CaptureResult MCaptureMeta {
			get {
				// The key joins the Java field name with its JNI type signature, here an object of
				// class CaptureResult. TransferLocalRef gives the local reference returned by
				// GetObjectValue to the returned wrapper, so none is left behind, and a null Java
				// field yields null.
				return global::Java.Lang.Object.GetObject<global::Android.Hardware.Camera2.CaptureResult> (_members.InstanceFields.GetObjectValue ("mCaptureMeta.Landroid/hardware/camera2/CaptureResult;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// A null value becomes a zero handle, which stores Java null into the field. The
				// local reference lives only for this call; the finally block releases it even if
				// SetValue throws, while the Java field keeps its own reference to the object.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("mCaptureMeta.Landroid/hardware/camera2/CaptureResult;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='ImageData']/field[@name='mGains']"
		[Register ("mGains")]
		public global::System.Collections.Generic.IList<float> MGains {
			get {
				// The [F signature marks a Java float array; the returned list takes over the
				// local array reference, and a null field gives null.
				return global::Android.Runtime.JavaArray<float>.FromJniHandle (_members.InstanceFields.GetObjectValue ("mGains.[F", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// The managed list is turned into a new local Java float array before it is
				// stored. Its local reference is then released in the finally block whether or not
				// the store succeeds.
				IntPtr native_value = global::Android.Runtime.JavaArray<float>.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("mGains.[F", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='ImageData']/field[@name='mHeight']"
		[Register ("mHeight")]
		public int MHeight {
			get {
				return _members.InstanceFields.GetInt32Value ("mHeight.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("mHeight.I", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='ImageData']/field[@name='mImageData']"
		[Register ("mImageData")]
		public global::Java.Lang.Object MImageData {
			get {
				// The field is typed only as a plain Java object, so callers must check or convert
				// its runtime type themselves.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (_members.InstanceFields.GetObjectValue ("mImageData.Ljava/lang/Object;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("mImageData.Ljava/lang/Object;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='ImageData']/field[@name='mImageFormat']"
		[Register ("mImageFormat")]
		public global::Com.Renrino.Capture.Camera.HelperCaptureFormat MImageFormat {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.HelperCaptureFormat> (_members.InstanceFields.GetObjectValue ("mImageFormat.Lcom/renrino/capture/camera/HelperCaptureFormat;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("mImageFormat.Lcom/renrino/capture/camera/HelperCaptureFormat;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='ImageData']/field[@name='mIsBitmap']"
		[Register ("mIsBitmap")]
		public bool MIsBitmap {
			get {
				// Z is the JNI signature for boolean.
				return _members.InstanceFields.GetBooleanValue ("mIsBitmap.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("mIsBitmap.Z", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='ImageData']/field[@name='mRowBytes']"
		[Register ("mRowBytes")]
		public int MRowBytes {
			get {
				return _members.InstanceFields.GetInt32Value ("mRowBytes.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("mRowBytes.I", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='ImageData']/field[@name='mTransform']"
		[Register ("mTransform")]
		public global::System.Collections.Generic.IList<float> MTransform {
			get {
				return global::Android.Runtime.JavaArray<float>.FromJniHandle (_members.InstanceFields.GetObjectValue ("mTransform.[F", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = global::Android.Runtime.JavaArray<float>.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("mTransform.[F", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='ImageData']/field[@name='mWidth']"
		[Register ("mWidth")]
		public int MWidth {
			get {
				return _members.InstanceFields.GetInt32Value ("mWidth.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("mWidth.I", this, value);
			}
		}

		/// <summary>
		/// Handle of the Java class that this type binds, taken from the shared _members table.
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
		/// ThresholdClass and ThresholdType name the Java class and managed type this wrapper
		/// declares. The runtime compares them with the actual type to decide when a call on a
		/// managed subclass must be made non-virtually, so an override that calls base does not
		/// loop back into itself.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Lets the runtime wrap an existing Java object, such as the result of AttachToImage,
		/// without creating a new one; transfer says whether the wrapper takes ownership of the
		/// reference.
		/// </summary>
		protected ImageData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='ImageData']/constructor[@name='ImageData' and count(parameter)=2 and parameter[1][@type='java.lang.Object'] and parameter[2][@type='com.renrino.capture.camera.ImageData']]"
		[Register (".ctor", "(Ljava/lang/Object;Lcom/renrino/capture/camera/ImageData;)V", "")]
		public unsafe ImageData (global::Java.Lang.Object p0, global::Com.Renrino.Capture.Camera.ImageData p1)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle here means the Java side is already building this object and the
			// managed peer is being created for it, so making a second Java object must be
			// skipped.
			if (Handle != IntPtr.Zero)
				return;

			// Null arguments become zero handles, which Java receives as null.
			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			// StartCreateInstance allocates the Java object for GetType(), so the Java object
			// matches a managed subclass when there is one. SetHandle binds it to this wrapper
			// before FinishCreateInstance runs the Java constructor, so any call the constructor
			// makes back into overridden members already finds this managed object.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/Object;Lcom/renrino/capture/camera/ImageData;)V", GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/Object;Lcom/renrino/capture/camera/ImageData;)V", this, __args);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='ImageData']/constructor[@name='ImageData' and count(parameter)=6 and parameter[1][@type='java.lang.Object'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='com.renrino.capture.camera.HelperCaptureFormat'] and parameter[6][@type='boolean']]"
		[Register (".ctor", "(Ljava/lang/Object;IIILcom/renrino/capture/camera/HelperCaptureFormat;Z)V", "")]
		public unsafe ImageData (global::Java.Lang.Object p0, int p1, int p2, int p3, global::Com.Renrino.Capture.Camera.HelperCaptureFormat p4, bool p5)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			var __args = stackalloc JniArgumentValue [6];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// The three ints and the flag are passed in declaration order, matching the III and Z
			// parts of the signature.
			__args [1] = new JniArgumentValue (p1);
			__args [2] = new JniArgumentValue (p2);
			__args [3] = new JniArgumentValue (p3);
			__args [4] = new JniArgumentValue ((p4 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p4).Handle);
			__args [5] = new JniArgumentValue (p5);
			var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/Object;IIILcom/renrino/capture/camera/HelperCaptureFormat;Z)V", GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/Object;IIILcom/renrino/capture/camera/HelperCaptureFormat;Z)V", this, __args);
		}

		/// <summary>
		/// Named in the Register attribute of ImageBufferSize; the runtime asks for it when a
		/// managed subclass overrides that getter, so Java can be bound to n_GetImageBufferSize.
		/// </summary>
		static Delegate GetGetImageBufferSizeHandler ()
		{
			if (cb_getImageBufferSize == null)
				cb_getImageBufferSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetImageBufferSize);
			return cb_getImageBufferSize;
		}

		static int n_GetImageBufferSize (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the reference belongs to the JNI call frame; the lookup yields
			// the managed peer, so the property read below reaches any managed override.
			global::Com.Renrino.Capture.Camera.ImageData __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.ImageData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ImageBufferSize;
		}

		public virtual unsafe int ImageBufferSize {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='ImageData']/method[@name='getImageBufferSize' and count(parameter)=0]"
			[Register ("getImageBufferSize", "()I", "GetGetImageBufferSizeHandler")]
			get {
				// The size is computed by the Java getImageBufferSize at call time. The call
				// dispatches virtually unless the runtime type is a managed subclass, in which
				// case the Java base method is called directly.
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getImageBufferSize.()I", this, null);
			}
		}

		static Delegate GetIsRepackageRequiredHandler ()
		{
			if (cb_isRepackageRequired == null)
				cb_isRepackageRequired = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsRepackageRequired);
			return cb_isRepackageRequired;
		}

		static bool n_IsRepackageRequired (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Capture.Camera.ImageData __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.ImageData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java receives whatever the virtual property returns, so a managed override decides
			// the answer Java sees.
			return __this.IsRepackageRequired;
		}

		public virtual unsafe bool IsRepackageRequired {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='ImageData']/method[@name='isRepackageRequired' and count(parameter)=0]"
			[Register ("isRepackageRequired", "()Z", "GetIsRepackageRequiredHandler")]
			get {
				// The answer comes from the Java isRepackageRequired each time; no result is
				// stored on the managed side.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isRepackageRequired.()Z", this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='ImageData']/method[@name='attachToImage' and count(parameter)=1 and parameter[1][@type='android.media.Image']]"
		[Android.Runtime.Register ("attachToImage", "(Landroid/media/Image;)Lcom/renrino/capture/camera/ImageData;", "")]
		public static unsafe global::Com.Renrino.Capture.Camera.ImageData AttachToImage (global::Android.Media.Image p0)
		{
			// A static Java call cannot be overridden, so the Register attribute names no handler.
			// The wrapper takes ownership of the returned local reference, and a null result from
			// Java gives null.
			const string __id = "attachToImage.(Landroid/media/Image;)Lcom/renrino/capture/camera/ImageData;";

			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			return global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Camera.ImageData> (_members.StaticMethods.InvokeObjectMethod (__id, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Static field initializers run in textual order when the type is first used, and the cb_
		/// fields above have no initializers, so placing this table last changes nothing. The class
		/// name string must match the Register attribute on the type.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renrino/capture/camera/ImageData", typeof (ImageData));
	}
}
