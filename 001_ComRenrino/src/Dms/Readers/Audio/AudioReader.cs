/*
 * Exposes a Java audio reader class and its nested builder to C# through JNI, so managed callers
 * can configure a reader, create it and feed it audio. Each public member looks up a Java method
 * by its name-and-signature key in the static _members table, packs the arguments into a
 * stack-allocated JniArgumentValue array, invokes the method and wraps the returned reference as a
 * managed peer. Calls from Java into managed overrides run the other way: each Register attribute
 * names a Get*Handler method, which creates and caches a delegate to a static n_* method. The
 * expected order is InvokeBuilder, then the chained setters, then Build, and then
 * ProcessAudioSamples, NumChannels and SampleRate on the built reader.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renrino.Dms.Readers.Audio {

	/// <summary>
	/// The Java class already exists, so DoNotGenerateAcw stops a Java wrapper class from being
	/// emitted for this type. The only constructor takes an existing handle, so every managed
	/// AudioReader wraps an object the Java side created, normally through Builder.Build.
	/// </summary>
	[global::Android.Runtime.Register ("com/renrino/dms/readers/audio/AudioReader", DoNotGenerateAcw=true)]
	public class AudioReader : global::Com.Renrino.Dms.Readers.BaseReader
		{

		/// <summary>
		/// <para>Builder class for AudioReader </para>
		/// <para>This class is used to instantiate an AudioReader object.</para>
		/// <para>The builder methods are chained together to configure the values of an AudioReader object before instantiation.</para>
		/// </summary>
		[global::Android.Runtime.Register ("com/renrino/dms/readers/audio/AudioReader$Builder", DoNotGenerateAcw=true)]
		public class Builder : global::Java.Lang.Object {

		/// <summary>
		/// Stays null until Java first needs the managed Build callback, and then holds the
		/// delegate for the rest of the process.
		/// </summary>
		private static global::System.Delegate? cb_build;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate lazily and without a lock. Two threads that race here each build a
		/// delegate around the same n_Build, and the last write is the one kept.
		/// </summary>
		private static Delegate GetBuildHandler ()
		{
			if (cb_build == null)
				cb_build = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Build);
			return cb_build;
		}

		/// <summary>
		/// Entry point for Java calling build on an object backed by a managed subclass. It calls
		/// the virtual Build so the override runs, then hands Java a new local reference to the
		/// result.
		/// </summary>
		static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because Java still owns native__this and the managed peer only
			// borrows it for this call.
			global::Com.Renrino.Dms.Readers.Audio.AudioReader.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Audio.AudioReader.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Build ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.readers.audio']/class[@name='AudioReader.Builder']/method[@name='build' and count(parameter)=0]"
		[global::Android.Runtime.Register ("build", "()Lcom/renrino/dms/readers/audio/AudioReader;", "GetBuildHandler")]
		public unsafe virtual global::Com.Renrino.Dms.Readers.Audio.AudioReader? Build ()
		{
			// The name-dot-signature key selects the Java overload and is the key under which
			// _members caches the resolved method ID.
			const string __id = "build.()Lcom/renrino/dms/readers/audio/AudioReader;";
			try {
				// Virtual dispatch on the Java side means a Java subclass's build is the one that
				// runs. The null argument pointer matches the empty signature.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef gives the local reference from the call to the managed wrapper,
				// which releases it. A null Java result becomes a null return, which is why the
				// return type is nullable.
				return global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Audio.AudioReader> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached callback delegate for SetChannelCount, created on first use as in the Build case.
		/// </summary>
		static global::System.Delegate? cb_setChannelCount_I;
#pragma warning disable 0169
		static Delegate GetSetChannelCount_IHandler ()
		{
			if (cb_setChannelCount_I == null)
				cb_setChannelCount_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetChannelCount_I);
			return cb_setChannelCount_I;
		}

		/// <summary>
		/// The int reaches Java and C# unchanged, so no conversion is needed on either side. Only
		/// the builder returned needs converting to a handle.
		/// </summary>
		static IntPtr n_SetChannelCount_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Renrino.Dms.Readers.Audio.AudioReader.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Audio.AudioReader.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.SetChannelCount (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.readers.audio']/class[@name='AudioReader.Builder']/method[@name='setChannelCount' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("setChannelCount", "(I)Lcom/renrino/dms/readers/audio/AudioReader$Builder;", "GetSetChannelCount_IHandler")]
		public unsafe virtual global::Com.Renrino.Dms.Readers.Audio.AudioReader.Builder? SetChannelCount (int p0)
		{
			const string __id = "setChannelCount.(I)Lcom/renrino/dms/readers/audio/AudioReader$Builder;";
			try {
				// The argument block lives on the stack for this call only, so it adds no heap
				// allocation and must not be kept after the method returns.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Passed as a JNI int by value, with no range check here, so any validation of the
				// channel count happens on the Java side.
				__args [0] = new JniArgumentValue (p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Java setters return a builder, and that object is wrapped so calls can be
				// chained. A null from Java ends the chain with a null.
				return global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Audio.AudioReader.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached callback delegate for SetReaderOptions, filled on first use.
		/// </summary>
		static global::System.Delegate? cb_setReaderOptions_Lcom_velnevio_readers_ReaderOptions_;
#pragma warning disable 0169
		static Delegate GetSetReaderOptions_Lcom_velnevio_readers_ReaderOptions_Handler ()
		{
			if (cb_setReaderOptions_Lcom_velnevio_readers_ReaderOptions_ == null)
				cb_setReaderOptions_Lcom_velnevio_readers_ReaderOptions_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetReaderOptions_Lcom_velnevio_readers_ReaderOptions_);
			return cb_setReaderOptions_Lcom_velnevio_readers_ReaderOptions_;
		}

		/// <summary>
		/// Both handles are borrowed from Java (DoNotTransfer) and are only wrapped, never
		/// released, here.
		/// </summary>
		static IntPtr n_SetReaderOptions_Lcom_velnevio_readers_ReaderOptions_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renrino.Dms.Readers.Audio.AudioReader.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Audio.AudioReader.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A zero native_p0 yields null despite the null-forgiving operator, so an override can
			// receive a null options object.
			global::Com.Renrino.Dms.Readers.ReaderOptions p0 = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.ReaderOptions> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.SetReaderOptions (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.readers.audio']/class[@name='AudioReader.Builder']/method[@name='setReaderOptions' and count(parameter)=1 and parameter[1][@type='com.renrino.dms.readers.ReaderOptions']]"
		[global::Android.Runtime.Register ("setReaderOptions", "(Lcom/renrino/dms/readers/ReaderOptions;)Lcom/renrino/dms/readers/audio/AudioReader$Builder;", "GetSetReaderOptions_Lcom_velnevio_readers_ReaderOptions_Handler")]
		public unsafe virtual global::Com.Renrino.Dms.Readers.Audio.AudioReader.Builder? SetReaderOptions (global::Com.Renrino.Dms.Readers.ReaderOptions p0)
		{
			const string __id = "setReaderOptions.(Lcom/renrino/dms/readers/ReaderOptions;)Lcom/renrino/dms/readers/audio/AudioReader$Builder;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null argument becomes a JNI null. Otherwise the handle is borrowed from p0,
				// which keeps ownership and stays reachable for the duration of the call.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Audio.AudioReader.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached callback delegate for SetSampleRate, filled on first use.
		/// </summary>
		static global::System.Delegate? cb_setSampleRate_I;
#pragma warning disable 0169
		static Delegate GetSetSampleRate_IHandler ()
		{
			if (cb_setSampleRate_I == null)
				cb_setSampleRate_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetSampleRate_I);
			return cb_setSampleRate_I;
		}

		static IntPtr n_SetSampleRate_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Renrino.Dms.Readers.Audio.AudioReader.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Audio.AudioReader.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.SetSampleRate (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.readers.audio']/class[@name='AudioReader.Builder']/method[@name='setSampleRate' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("setSampleRate", "(I)Lcom/renrino/dms/readers/audio/AudioReader$Builder;", "GetSetSampleRate_IHandler")]
		public unsafe virtual global::Com.Renrino.Dms.Readers.Audio.AudioReader.Builder? SetSampleRate (int p0)
		{
			// The rate passes to Java as given, and any rejection of unsupported values would come
			// from the Java method.
			const string __id = "setSampleRate.(I)Lcom/renrino/dms/readers/audio/AudioReader$Builder;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Audio.AudioReader.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached callback delegate for SetSdkSession, filled on first use.
		/// </summary>
		static global::System.Delegate? cb_setSdkSession_Lcom_velnevio_SdkSession_;
#pragma warning disable 0169
		static Delegate GetSetSdkSession_Lcom_velnevio_SdkSession_Handler ()
		{
			if (cb_setSdkSession_Lcom_velnevio_SdkSession_ == null)
				cb_setSdkSession_Lcom_velnevio_SdkSession_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetSdkSession_Lcom_velnevio_SdkSession_);
			return cb_setSdkSession_Lcom_velnevio_SdkSession_;
		}

		static IntPtr n_SetSdkSession_Lcom_velnevio_SdkSession_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renrino.Dms.Readers.Audio.AudioReader.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Audio.AudioReader.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Renrino.Dms.SdkSession p0 = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.SdkSession> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.SetSdkSession (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.readers.audio']/class[@name='AudioReader.Builder']/method[@name='setSdkSession' and count(parameter)=1 and parameter[1][@type='com.renrino.dms.SdkSession']]"
		[global::Android.Runtime.Register ("setSdkSession", "(Lcom/renrino/dms/SdkSession;)Lcom/renrino/dms/readers/audio/AudioReader$Builder;", "GetSetSdkSession_Lcom_velnevio_SdkSession_Handler")]
		public unsafe virtual global::Com.Renrino.Dms.Readers.Audio.AudioReader.Builder? SetSdkSession (global::Com.Renrino.Dms.SdkSession p0)
		{
			const string __id = "setSdkSession.(Lcom/renrino/dms/SdkSession;)Lcom/renrino/dms/readers/audio/AudioReader$Builder;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Same null mapping as SetReaderOptions: a null session reaches Java as null, and
				// the Java builder decides what that means.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Audio.AudioReader.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached callback delegate for SetSymbologies, filled on first use.
		/// </summary>
		static global::System.Delegate? cb_setSymbologies_I;
#pragma warning disable 0169
		static Delegate GetSetSymbologies_IHandler ()
		{
			if (cb_setSymbologies_I == null)
				cb_setSymbologies_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetSymbologies_I);
			return cb_setSymbologies_I;
		}

		static IntPtr n_SetSymbologies_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Renrino.Dms.Readers.Audio.AudioReader.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Audio.AudioReader.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.SetSymbologies (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.readers.audio']/class[@name='AudioReader.Builder']/method[@name='setSymbologies' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("setSymbologies", "(I)Lcom/renrino/dms/readers/audio/AudioReader$Builder;", "GetSetSymbologies_IHandler")]
		public unsafe virtual global::Com.Renrino.Dms.Readers.Audio.AudioReader.Builder? SetSymbologies (int p0)
		{
			const string __id = "setSymbologies.(I)Lcom/renrino/dms/readers/audio/AudioReader$Builder;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The symbology value is passed through untouched. This wrapper neither interprets
				// nor checks the int.
				__args [0] = new JniArgumentValue (p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Audio.AudioReader.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Hides the base class_ref so that code asking this nested type for its Java class gets
		/// the builder class, not the base class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report this binding's own Java class and managed type.
		/// Java.Lang.Object uses them to tell this exact type apart from managed subclasses.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime when it wraps a Java builder that already exists, such as the one
		/// returned by InvokeBuilder.
		/// </summary>
		protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.renrino.dms.readers.audio']/class[@name='AudioReader.Builder']/constructor[@name='AudioReader.Builder' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		protected unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The handle is already set when Java created the object first and is now building its
			// managed peer. Returning here stops a second Java object from being created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniObjectReference o;
				// Passing the runtime type means a managed subclass gets its own Java wrapper
				// class created rather than the plain builder class.
				o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				// The handle is bound before FinishCreateInstance runs the Java constructor, so
				// callbacks made during construction already find this managed peer.
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}
		/// <summary>
		/// Holds the method ID cache for the builder's Java class. Every setter, Build and the
		/// constructor resolve their Java members through it.
		/// </summary>
		private static readonly JniPeerMembers _members = new XAPeerMembers ("com/renrino/dms/readers/audio/AudioReader$Builder", typeof (Builder));
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}
	}

		/// <summary>
		/// Cached callback delegate for the NumChannels getter, filled on first use.
		/// </summary>
		private static global::System.Delegate? cb_getNumChannels;
#pragma warning disable 0169
		private static Delegate GetGetNumChannelsHandler ()
		{
			if (cb_getNumChannels == null)
				cb_getNumChannels = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetNumChannels);
			return cb_getNumChannels;
		}

		/// <summary>
		/// Returns the virtual property, so Java sees a managed override's value. A plain int needs
		/// no handle conversion.
		/// </summary>
		static int n_GetNumChannels (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Dms.Readers.Audio.AudioReader __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Audio.AudioReader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.NumChannels;
		}
#pragma warning restore 0169

		/// <summary>
		/// The Register attribute sits on the getter because that accessor maps to the Java method
		/// getNumChannels.
		/// </summary>
		public virtual unsafe int NumChannels {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.readers.audio']/class[@name='AudioReader']/method[@name='getNumChannels' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getNumChannels", "()I", "GetGetNumChannelsHandler")]
			get {
				const string __id = "getNumChannels.()I";
				try {
					// The int is returned directly, so no reference is created and there is
					// nothing to release.
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached callback delegate for the SampleRate getter, filled on first use.
		/// </summary>
		private static global::System.Delegate? cb_getSampleRate;
#pragma warning disable 0169
		private static Delegate GetGetSampleRateHandler ()
		{
			if (cb_getSampleRate == null)
				cb_getSampleRate = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetSampleRate);
			return cb_getSampleRate;
		}

		static int n_GetSampleRate (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Dms.Readers.Audio.AudioReader __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Audio.AudioReader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.SampleRate;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads the rate from the Java reader on every access, so it reflects what the reader
		/// holds rather than a value cached in managed code.
		/// </summary>
		public virtual unsafe int SampleRate {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.readers.audio']/class[@name='AudioReader']/method[@name='getSampleRate' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getSampleRate", "()I", "GetGetSampleRateHandler")]
			get {
				const string __id = "getSampleRate.()I";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.readers.audio']/class[@name='AudioReader']/method[@name='Builder' and count(parameter)=0]"
		[global::Android.Runtime.Register ("Builder", "()Lcom/renrino/dms/readers/audio/AudioReader$Builder;", "")]
		public static unsafe global::Com.Renrino.Dms.Readers.Audio.AudioReader.Builder? InvokeBuilder ()
		{
			// This is the entry point to the builder chain. The managed name differs from the Java
			// name because C# cannot give a member the same name as the nested Builder type.
			const string __id = "Builder.()Lcom/renrino/dms/readers/audio/AudioReader$Builder;";
			try {
				// A static call with no instance and no arguments. The Java method produces the
				// builder, which is then wrapped with ownership of its local reference.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Audio.AudioReader.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached callback delegate for the byte-array overload, filled on first use.
		/// </summary>
		private static global::System.Delegate? cb_processAudioSamples_arrayBI;
#pragma warning disable 0169
		private static Delegate GetProcessAudioSamples_arrayBIHandler ()
		{
			if (cb_processAudioSamples_arrayBI == null)
				cb_processAudioSamples_arrayBI = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, IntPtr>) n_ProcessAudioSamples_arrayBI);
			return cb_processAudioSamples_arrayBI;
		}

		/// <summary>
		/// Java passes its own array, so the bytes are copied into a managed array before the
		/// managed override runs.
		/// </summary>
		static IntPtr n_ProcessAudioSamples_arrayBI (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Com.Renrino.Dms.Readers.Audio.AudioReader __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Audio.AudioReader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ProcessAudioSamples (p0, p1));
			// Copying back lets Java see any changes the managed override made to the buffer. A
			// null array has nothing to copy.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.readers.audio']/class[@name='AudioReader']/method[@name='processAudioSamples' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("processAudioSamples", "([BI)Lcom/renrino/dms/readers/ReaderResult;", "GetProcessAudioSamples_arrayBIHandler")]
		public unsafe virtual global::Com.Renrino.Dms.Readers.IReaderResult? ProcessAudioSamples (byte[]? p0, int p1)
		{
			const string __id = "processAudioSamples.([BI)Lcom/renrino/dms/readers/ReaderResult;";
			// Copies the managed bytes into a new Java array, so each call copies the buffer
			// twice. For example, a 4096-byte buffer costs 8192 bytes of copying per call. A null
			// p0 yields a zero handle, which Java receives as null.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				// p1 goes to Java unchanged alongside the array. No check here ties it to the
				// array's length.
				__args [1] = new JniArgumentValue (p1);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the result as the IReaderResult interface. A null Java result gives a null
				// return.
				return global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.IReaderResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// The finally block runs even if the Java call throws, so the caller's array still
				// gets Java-side changes and the local reference is freed.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					// Freeing the local reference matters because audio arrives in many calls.
					// Local references that are never freed would pile up until the thread returns
					// to Java.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// Cached callback delegate for the ByteBuffer overload, filled on first use.
		/// </summary>
		private static global::System.Delegate? cb_processAudioSamples_Ljava_nio_ByteBuffer_;
#pragma warning disable 0169
		private static Delegate GetProcessAudioSamples_Ljava_nio_ByteBuffer_Handler ()
		{
			if (cb_processAudioSamples_Ljava_nio_ByteBuffer_ == null)
				cb_processAudioSamples_Ljava_nio_ByteBuffer_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_ProcessAudioSamples_Ljava_nio_ByteBuffer_);
			return cb_processAudioSamples_Ljava_nio_ByteBuffer_;
		}

		static IntPtr n_ProcessAudioSamples_Ljava_nio_ByteBuffer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Renrino.Dms.Readers.Audio.AudioReader __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.Audio.AudioReader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Unlike the array overload, this keeps a null buffer as null and copies nothing,
			// because the wrapper refers to the same Java buffer.
			global::Java.Nio.ByteBuffer? p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ProcessAudioSamples (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.readers.audio']/class[@name='AudioReader']/method[@name='processAudioSamples' and count(parameter)=1 and parameter[1][@type='java.nio.ByteBuffer']]"
		[global::Android.Runtime.Register ("processAudioSamples", "(Ljava/nio/ByteBuffer;)Lcom/renrino/dms/readers/ReaderResult;", "GetProcessAudioSamples_Ljava_nio_ByteBuffer_Handler")]
		public unsafe virtual global::Com.Renrino.Dms.Readers.IReaderResult? ProcessAudioSamples (global::Java.Nio.ByteBuffer? p0)
		{
			const string __id = "processAudioSamples.(Ljava/nio/ByteBuffer;)Lcom/renrino/dms/readers/ReaderResult;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Only the buffer's handle crosses to Java, so the reader works on the caller's
				// buffer directly with no copying in either direction.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Readers.IReaderResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Hides the base class_ref so that it returns the reader's own Java class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The only constructor wraps an existing handle. Managed code cannot create a reader
		/// directly and goes through Builder.Build instead.
		/// </summary>
		protected AudioReader (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Holds the method ID cache for the reader's Java class, used by the getters and both
		/// ProcessAudioSamples overloads.
		/// </summary>
		private static readonly JniPeerMembers _members = new XAPeerMembers ("com/renrino/dms/readers/audio/AudioReader", typeof (AudioReader));
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}
	}
}
