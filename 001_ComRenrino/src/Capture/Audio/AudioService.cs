/*
 * Exposes a Java audio-capture Android service and its binder to .NET. AudioService wraps the Java
 * service: OnBind goes to the Java implementation, and the returned IBinder is wrapped for managed
 * use. AudioServiceClientBinder is built around an owning service instance and forwards
 * StartRecording, StopRecording, Release and the AudioState query to the Java binder. Each Java
 * method has a static n_ entry point with a cached delegate, so Java calls reach managed
 * overrides. In both classes a static JniPeerMembers table resolves method IDs from name and
 * signature on first use.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renrino.Capture.Audio
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.renrino.capture.audio']/class[@name='AudioService']"
	[Register ("com/renrino/capture/audio/AudioService", DoNotGenerateAcw=true)]
	public class AudioService : global::Android.App.Service {
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType let the InvokeVirtual calls detect a managed subclass.
		/// For a subclass, the Java method is called non-virtually, so an override that calls base
		/// does not call itself again.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java object. The ownership flag says whether the
		/// given reference is taken over.
		/// </summary>
		protected AudioService (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "()V", "")]
		public unsafe AudioService () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// When the Java side has already created the object, as when the system instantiates a
			// service subclass, the handle is set before this body runs. In that case no second
			// Java instance is made.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero) {
			return;
			}
			// Passing the managed runtime type gives a subclass its own Java peer class. SetHandle
			// takes the local reference, and FinishCreateInstance then runs the Java no-argument
			// constructor.
			var __o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		static Delegate cb_onBind_Landroid_content_Intent_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the onBind delegate once and caches it in the static field. The Register
		/// attribute on OnBind names this method, so Java calls can reach a managed override.
		/// </summary>
		static Delegate GetOnBind_Landroid_content_Intent_Handler ()
		{
			if (cb_onBind_Landroid_content_Intent_ == null)
				cb_onBind_Landroid_content_Intent_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnBind_Landroid_content_Intent_);
			return cb_onBind_Landroid_content_Intent_;
		}

		/// <summary>
		/// Wraps the Java this and Intent without taking ownership and calls the managed OnBind.
		/// The resulting binder goes back as a new local reference, which Java then owns.
		/// </summary>
		static IntPtr n_OnBind_Landroid_content_Intent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renrino.Capture.Audio.AudioService __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Audio.AudioService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Intent p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (native_p0, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.OnBind (p0));
		}
#pragma warning restore 0169

#pragma warning disable 0169
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.audio']/class[@name='AudioService']/method[@name='onBind' and count(parameter)=1 and parameter[1][@type='android.content.Intent']]"
		[Register ("onBind", "(Landroid/content/Intent;)Landroid/os/IBinder;", "GetOnBind_Landroid_content_Intent_Handler")]
		public override unsafe global::Android.OS.IBinder OnBind (global::Android.Content.Intent p0)
		{
			// The key joins the method name and JNI signature, and _members resolves and caches
			// the method ID from it on first use.
			const string __id = "onBind.(Landroid/content/Intent;)Landroid/os/IBinder;";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// TransferLocalRef makes the wrapper take over the returned local reference.
			return global::Java.Lang.Object.GetObject<global::Android.OS.IBinder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
#pragma warning restore 0169

		/// <summary>
		/// Maps this class to its Java class name for class lookup and method-ID caching.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/renrino/capture/audio/AudioService", typeof (AudioService));

		// Metadata.xml XPath class reference: path="/api/package[@name='com.renrino.capture.audio']/class[@name='AudioService.AudioServiceClientBinder']"
		[Register ("com/renrino/capture/audio/AudioService$AudioServiceClientBinder", DoNotGenerateAcw=true)]
		public class AudioServiceClientBinder : global::Android.OS.Binder {
			internal static new IntPtr class_ref {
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

			protected AudioServiceClientBinder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			[Register (".ctor", "(Lcom/renrino/capture/audio/AudioService;)V", "")]
			public unsafe AudioServiceClientBinder (global::Com.Renrino.Capture.Audio.AudioService __self) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// The Java constructor takes the enclosing service, so the JNI name of the
				// declaring type is spliced into the signature. The string is built before the
				// handle check below.
				string __id = "(L" + global::Android.Runtime.JNIEnv.GetJniName (GetType ().DeclaringType) + ";)V";
				// As in the service constructor, an object already created from Java keeps its
				// handle and gets no second Java instance.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero) {
				return;
				}
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((__self == null) ? IntPtr.Zero : ((global::Java.Lang.Object) __self).Handle);
				// Both steps receive the same argument array, because FinishCreateInstance invokes
				// the Java constructor with it; a null service is passed as a null reference.
				var __o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			}

			static Delegate cb_getAudioState;
#pragma warning disable 0169
			/// <summary>
			/// Cached delegate that lets Java calls to getAudioState reach a managed override of
			/// AudioState.
			/// </summary>
			static Delegate GetGetAudioStateHandler ()
			{
				if (cb_getAudioState == null)
					cb_getAudioState = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAudioState);
				return cb_getAudioState;
			}

			/// <summary>
			/// The returned enum is converted to a local reference that Java then owns.
			/// </summary>
			static IntPtr n_GetAudioState (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Renrino.Capture.Audio.AudioService.AudioServiceClientBinder __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Audio.AudioService.AudioServiceClientBinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.AudioState);
			}
#pragma warning restore 0169

			/// <summary>
			/// The release, startRecording and stopRecording entry points follow the same pattern.
			/// Each looks up the managed binder without taking ownership and calls the matching
			/// virtual method.
			/// </summary>
			static Delegate cb_release;
#pragma warning disable 0169
			static Delegate GetReleaseHandler ()
			{
				if (cb_release == null)
					cb_release = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Release);
				return cb_release;
			}

			static void n_Release (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Renrino.Capture.Audio.AudioService.AudioServiceClientBinder __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Audio.AudioService.AudioServiceClientBinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.Release ();
			}
#pragma warning restore 0169

			static Delegate cb_startRecording;
#pragma warning disable 0169
			static Delegate GetStartRecordingHandler ()
			{
				if (cb_startRecording == null)
					cb_startRecording = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StartRecording);
				return cb_startRecording;
			}

			static void n_StartRecording (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Renrino.Capture.Audio.AudioService.AudioServiceClientBinder __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Audio.AudioService.AudioServiceClientBinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.StartRecording ();
			}
#pragma warning restore 0169

			static Delegate cb_stopRecording;
#pragma warning disable 0169
			static Delegate GetStopRecordingHandler ()
			{
				if (cb_stopRecording == null)
					cb_stopRecording = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StopRecording);
				return cb_stopRecording;
			}

			static void n_StopRecording (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Renrino.Capture.Audio.AudioService.AudioServiceClientBinder __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Capture.Audio.AudioService.AudioServiceClientBinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.StopRecording ();
			}
#pragma warning restore 0169

			/// <summary>
			/// The state is typed only as Java.Lang.Enum, so callers read the constant through
			/// members such as Name() or Ordinal().
			/// </summary>
			public virtual unsafe global::Java.Lang.Enum AudioState {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.audio']/class[@name='AudioService.AudioServiceClientBinder']/method[@name='getAudioState' and count(parameter)=0]"
				[Register ("getAudioState", "()Ljava/lang/Enum;", "GetGetAudioStateHandler")]
				get {
					const string __id = "getAudioState.()Ljava/lang/Enum;";
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Enum> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.audio']/class[@name='AudioService.AudioServiceClientBinder']/method[@name='release' and count(parameter)=0]"
			[Register ("release", "()V", "GetReleaseHandler")]
			public virtual unsafe void Release ()
			{
				// Release, StartRecording and StopRecording each make one void call into the Java
				// binder and keep no managed-side state.
				const string __id = "release.()V";
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.audio']/class[@name='AudioService.AudioServiceClientBinder']/method[@name='startRecording' and count(parameter)=0]"
			[Register ("startRecording", "()V", "GetStartRecordingHandler")]
			public virtual unsafe void StartRecording ()
			{
				const string __id = "startRecording.()V";
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.audio']/class[@name='AudioService.AudioServiceClientBinder']/method[@name='stopRecording' and count(parameter)=0]"
			[Register ("stopRecording", "()V", "GetStopRecordingHandler")]
			public virtual unsafe void StopRecording ()
			{
				const string __id = "stopRecording.()V";
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			}

			/// <summary>
			/// Separate member table for the nested Java class, whose name uses the $ separator of
			/// Java inner classes.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/renrino/capture/audio/AudioService$AudioServiceClientBinder", typeof (AudioServiceClientBinder));
		}
		
	}
}
