/*
 * The Java-visible listeners behind the C# events of CameraHelper (Data, Error) and CameraWrapperBase
 * (Camera), and the event arguments they raise. Each implementor is created as its Java class through JNI,
 * turns each callback into a call of its Handler, and tells EventHelper when no handler is left.
 */
using System;
using Android.Runtime;

namespace Com.Renrino.Capture.Camera {

	public class CameraDataEventArgs : global::System.EventArgs
	{
		public CameraDataEventArgs (global::Com.Renrino.Capture.Camera.ImageData p0)
		{
			this.p0 = p0;
		}

		global::Com.Renrino.Capture.Camera.ImageData p0;
		public global::Com.Renrino.Capture.Camera.ImageData P0 {
			get { return p0; }
		}
	}

	[global::Android.Runtime.Register ("mono/com/renrino/capture/camera/CameraDataListenerImplementor")]
	internal sealed class ICameraDataListenerImplementor : global::Java.Lang.Object, global::Com.Renrino.Capture.Camera.ICameraDataListener {
		object sender;

		public ICameraDataListenerImplementor (object sender) : base (
			global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/renrino/capture/camera/CameraDataListenerImplementor", "()V"),
			JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		public void OnPreviewFrame (global::Com.Renrino.Capture.Camera.ImageData p0)
		{
			var __h = Handler;
			if (__h != null)
				__h (this.sender, new global::Com.Renrino.Capture.Camera.CameraDataEventArgs (p0));
		}
		public System.EventHandler<global::Com.Renrino.Capture.Camera.CameraDataEventArgs> Handler;

		internal static bool __IsEmpty (ICameraDataListenerImplementor value)
		{
			return value.Handler == null;
		}
	}

	public class CameraErrorEventArgs : global::System.EventArgs
	{
		public CameraErrorEventArgs (global::Com.Renrino.Capture.Camera.CameraHelper.CameraError p0)
		{
			this.p0 = p0;
		}

		global::Com.Renrino.Capture.Camera.CameraHelper.CameraError p0;
		public global::Com.Renrino.Capture.Camera.CameraHelper.CameraError P0 {
			get { return p0; }
		}
	}

	[global::Android.Runtime.Register ("mono/com/renrino/capture/camera/CameraErrorListenerImplementor")]
	internal sealed class ICameraErrorListenerImplementor : global::Java.Lang.Object, global::Com.Renrino.Capture.Camera.ICameraErrorListener {
		object sender;

		public ICameraErrorListenerImplementor (object sender) : base (
			global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/renrino/capture/camera/CameraErrorListenerImplementor", "()V"),
			JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		public void OnError (global::Com.Renrino.Capture.Camera.CameraHelper.CameraError p0)
		{
			var __h = Handler;
			if (__h != null)
				__h (this.sender, new global::Com.Renrino.Capture.Camera.CameraErrorEventArgs (p0));
		}
		public System.EventHandler<global::Com.Renrino.Capture.Camera.CameraErrorEventArgs> Handler;

		internal static bool __IsEmpty (ICameraErrorListenerImplementor value)
		{
			return value.Handler == null;
		}
	}

	[global::Android.Runtime.Register ("mono/com/renrino/capture/camera/CameraNotifyListenerImplementor")]
	internal sealed class ICameraNotifyListenerImplementor : global::Java.Lang.Object, global::Com.Renrino.Capture.Camera.ICameraNotifyListener {
		object sender;

		public ICameraNotifyListenerImplementor (object sender) : base (
			global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/renrino/capture/camera/CameraNotifyListenerImplementor", "()V"),
			JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		public void OnCameraAvailable ()
		{
			var __h = Handler;
			if (__h != null)
				__h (this.sender, new global::System.EventArgs ());
		}
		public System.EventHandler Handler;

		internal static bool __IsEmpty (ICameraNotifyListenerImplementor value)
		{
			return value.Handler == null;
		}
	}
}
