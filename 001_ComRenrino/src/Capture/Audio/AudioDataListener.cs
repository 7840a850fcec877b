/*
 * Connects a Java audio-buffer callback with .NET code in both directions.
 * IAudioDataListenerInvoker wraps a Java object that already implements the callback and forwards
 * managed OnAudioBuffer calls to it over JNI. IAudioDataListenerImplementor is a Java-visible
 * object whose callback raises a managed EventHandler, with the buffer wrapped in
 * AudioDataEventArgs. n_OnAudioBuffer is the entry point Java uses to reach a managed
 * implementation.
 */
using System;
using Android.Runtime;

namespace Com.Renrino.Capture.Audio
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.renrino.capture.audio']/class[@name='AudioDataListener']"
	[Register ("com/renrino/capture/audio/AudioDataListener", "", "Com.Renrino.Capture.Audio.IAudioDataListenerInvoker")]
	public interface IAudioDataListener : global::Android.Runtime.IJavaObject {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.audio']/class[@name='AudioDataListener']/method[@name='onAudioBuffer' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[Register ("onAudioBuffer", "(Ljava/nio/ByteBuffer;)V", "GetOnAudioBuffer_Ljava_nio_ByteBuffer_Handler:Com.Renrino.Capture.Audio.IAudioDataListenerInvoker, VelneVio")]
		void OnAudioBuffer (global::Java.Nio.ByteBuffer p0);
		
	}
	
	[global::Android.Runtime.Register ("com/renrino/capture/audio/AudioDataListener", DoNotGenerateAcw=true)]
	internal class IAudioDataListenerInvoker : global::Java.Lang.Object, IAudioDataListener {
		/// <summary>
		/// Handle of the interface's own Java class, which Validate uses. The wrapped object's
		/// runtime class is held separately in class_ref.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public static new IAudioDataListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IAudioDataListener> (handle, transfer);
		}
		
		/// <summary>
		/// Rejects a handle whose Java object does not implement the interface, so a mismatch fails
		/// here with InvalidCastException instead of at the first call.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.renrino.capture.audio.AudioDataListener"));
			return handle;
		}

		/// <summary>
		/// Deletes the global class reference taken in the constructor and zeroes it, so a second
		/// Dispose does not delete it twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public override Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/renrino/capture/audio/AudioDataListener", typeof (IAudioDataListenerInvoker));


		IntPtr class_ref;
		
		/// <summary>
		/// Validate runs before the base constructor takes the handle. The object's class arrives
		/// as a local reference and is promoted to a global one, because local references are only
		/// valid during the current JNI call.
		/// </summary>
		public IAudioDataListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
		static Delegate cb_onAudioBuffer_Ljava_nio_ByteBuffer_;
		/// <summary>
		/// Builds the JNI-callable delegate once and reuses it. JNINativeWrapper wraps it so that
		/// managed exceptions are handled by the runtime instead of unwinding through Java frames.
		/// </summary>
		static Delegate GetOnAudioBuffer_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb_onAudioBuffer_Ljava_nio_ByteBuffer_ == null)
				cb_onAudioBuffer_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnAudioBuffer_Ljava_nio_ByteBuffer_);
			return cb_onAudioBuffer_Ljava_nio_ByteBuffer_;
		}
		
		/// <summary>
		/// Neither handle is taken over (DoNotTransfer), because Java still owns them.
		/// </summary>
		static void n_OnAudioBuffer_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IAudioDataListener __this = global::Java.Lang.Object.GetObject<IAudioDataListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnAudioBuffer (p0);
		}
		
		IntPtr id_onAudioBuffer_Ljava_nio_ByteBuffer_;
		public unsafe void OnAudioBuffer (global::Java.Nio.ByteBuffer p0)
		{
			// Looks up the method ID against the object's own class on the first call, then caches
			// it per instance.
			if (id_onAudioBuffer_Ljava_nio_ByteBuffer_ == IntPtr.Zero)
				id_onAudioBuffer_Ljava_nio_ByteBuffer_ = JNIEnv.GetMethodID (class_ref, "onAudioBuffer", "(Ljava/nio/ByteBuffer;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (Handle, id_onAudioBuffer_Ljava_nio_ByteBuffer_, __args);
		}
	}
	
	// event args
	
	// Metadata.xml XPath class reference: path="/api/package[@name='com.renrino.capture.audio']/class[@name='AudioDataListener']"
	public class AudioDataEventArgs : global::System.EventArgs {
		public AudioDataEventArgs (global::Java.Nio.ByteBuffer p0)
		{
			this.p0 = p0;
		}
		
		global::Java.Nio.ByteBuffer p0;
		public global::Java.Nio.ByteBuffer P0 {
			get { return p0; }
		}
	}
	
	[global::Android.Runtime.Register ("mono/com/renrino/capture/audio/AudioDataListenerImplementor")]
	sealed class IAudioDataListenerImplementor : global::Java.Lang.Object, IAudioDataListener {
		
		object sender;
		
		public IAudioDataListenerImplementor (object sender) : base (
			global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/renrino/capture/audio/AudioDataListenerImplementor", "()V"),
			JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}
		/// <summary>
		/// Subscribers receive the sender given to the constructor. With no handler attached,
		/// callbacks from Java do nothing.
		/// </summary>
		public global::System.EventHandler<AudioDataEventArgs> Handler;
		public void OnAudioBuffer (global::Java.Nio.ByteBuffer p0)
		{
			// Copies the delegate before testing it, so an unsubscribe between the null check and
			// the call cannot cause a NullReferenceException.
			global::System.EventHandler<AudioDataEventArgs> __h = Handler;
			if (__h != null)
				__h (sender, new AudioDataEventArgs (p0));
		}
		/// <summary>
		/// True once every handler has been removed, meaning the listener has nothing left to
		/// forward.
		/// </summary>
		internal static new bool __IsEmpty (IAudioDataListenerImplementor value)
		{
			return value.Handler == null;
		}
	}
}
