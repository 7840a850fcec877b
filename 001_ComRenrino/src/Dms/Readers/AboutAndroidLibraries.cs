/*
 * Exposes a Java reader library to managed Android code through JNI. IResultListenerInvoker wraps
 * a Java object that implements the result-listener interface, so managed calls to OnError and
 * OnReaderResult are forwarded to Java, while its static n_ callbacks carry calls from Java back
 * into a managed listener. IResultListenerImplementor works the other way round: it is a
 * Java-visible object whose two callbacks raise managed EventHandler delegates carrying
 * ErrorEventArgs or ReaderResultEventArgs. Manager and ReaderException wrap Java classes,
 * resolving methods through their static _members by a "name.signature" key and turning returned
 * local references into managed strings or peers.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renrino.Dms.Readers
{
	/// <summary>
	/// Binds to an existing Java interface; DoNotGenerateAcw means no Java-side wrapper class is
	/// emitted for this managed type, since the Java type it talks to already exists.
	/// </summary>
	[Register("com/renrino/dms/readers/ResultListener", DoNotGenerateAcw = true)]
	internal class IResultListenerInvoker : Java.Lang.Object, IResultListener
	{
		/// <summary>
		/// Shared by every invoker instance; it resolves the Java interface class by its registered
		/// name, and java_class_ref reads that class handle for the instance check in Validate.
		/// </summary>
		private static readonly JniPeerMembers _members = new XAPeerMembers("com/renrino/dms/readers/ResultListener", typeof(IResultListenerInvoker));

		/// <summary>
		/// Global reference to the runtime class of the wrapped object, not to the interface. It is
		/// created in the constructor, used for every GetMethodID lookup, and released and zeroed
		/// in Dispose.
		/// </summary>
		private IntPtr class_ref;

		/// <summary>
		/// Built lazily by its handler getter and static, so every invoker shares one native
		/// callback delegate for onError.
		/// </summary>
		private static Delegate cb_onError_Lcom_velnevio_readers_BaseReader_ReaderError_Lcom_velnevio_readers_BaseReader_ResultType_;
		/// <summary>
		/// Per instance, because it is looked up against this object's own class_ref on the first
		/// OnError call and then reused.
		/// </summary>
		private IntPtr id_onError_Lcom_velnevio_readers_BaseReader_ReaderError_Lcom_velnevio_readers_BaseReader_ResultType_;

		private static Delegate cb_onReaderResult_Lcom_velnevio_readers_ReaderResult_Lcom_velnevio_readers_BaseReader_ResultType_;
		private IntPtr id_onReaderResult_Lcom_velnevio_readers_ReaderResult_Lcom_velnevio_readers_BaseReader_ResultType_;

		private static IntPtr java_class_ref
		{
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override JniPeerMembers JniPeerMembers
		{
			get { return _members; }
		}

		/// <summary>
		/// Returns the concrete class of the wrapped object, unlike Manager and ReaderException,
		/// which return their declared class.
		/// </summary>
		protected override IntPtr ThresholdClass
		{
			get { return class_ref; }
		}

		protected override Type ThresholdType
		{
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Maps a raw handle to a managed IResultListener; transfer tells whether this call takes
		/// ownership of the JNI reference.
		/// </summary>
		public static IResultListener GetObject(IntPtr handle, JniHandleOwnership transfer)
		{
			return GetObject<IResultListener>(handle, transfer);
		}

		/// <summary>
		/// Runs inside the base-constructor call, before any field is set. It throws
		/// InvalidCastException naming the object's actual Java class, so no invoker is ever built
		/// around an object that is not an instance of the listener interface.
		/// </summary>
		private static IntPtr Validate(IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
			{
				throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
					JNIEnv.GetClassNameFromInstance(handle), "com.renrino.dms.readers.ResultListener"));
			}
			return handle;
		}

		/// <summary>
		/// Deletes the global class reference at most once: resetting it to zero makes a second
		/// Dispose skip the delete. The base Dispose runs last and releases the object handle
		/// itself.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (class_ref != IntPtr.Zero)
			{
				JNIEnv.DeleteGlobalRef(class_ref);
			}
			class_ref = IntPtr.Zero;
			base.Dispose(disposing);
		}

		public IResultListenerInvoker(IntPtr handle, JniHandleOwnership transfer)
			: base(Validate(handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only in the current JNI
			// frame. It is promoted to a global reference for later method lookups, and the local
			// one is deleted at once so it does not stay in the local reference table.
			IntPtr localClass = JNIEnv.GetObjectClass(Handle);
			class_ref = JNIEnv.NewGlobalRef(localClass);
			JNIEnv.DeleteLocalRef(localClass);
		}

		/// <summary>
		/// Returns the delegate through which Java's onError reaches n_OnError, creating it on the
		/// first request and returning the cached one after that.
		/// </summary>
		private static Delegate GetOnError_Lcom_velnevio_readers_BaseReader_ReaderError_Lcom_velnevio_readers_BaseReader_ResultType_Handler()
		{
			if (cb_onError_Lcom_velnevio_readers_BaseReader_ReaderError_Lcom_velnevio_readers_BaseReader_ResultType_ == null)
			{
				cb_onError_Lcom_velnevio_readers_BaseReader_ReaderError_Lcom_velnevio_readers_BaseReader_ResultType_ =
					JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr, IntPtr>(n_OnError_Lcom_velnevio_readers_BaseReader_ReaderError_Lcom_velnevio_readers_BaseReader_ResultType_));
			}
			return cb_onError_Lcom_velnevio_readers_BaseReader_ReaderError_Lcom_velnevio_readers_BaseReader_ResultType_;
		}

		/// <summary>
		/// Entry point from Java. It resolves the managed listener from native__this and wraps both
		/// arguments as managed peers with DoNotTransfer, because the references belong to the
		/// caller's JNI frame. It then dispatches to that listener's OnError.
		/// </summary>
		private static void n_OnError_Lcom_velnevio_readers_BaseReader_ReaderError_Lcom_velnevio_readers_BaseReader_ResultType_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			IResultListener listener = GetObject<IResultListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			BaseReader.ReaderError error = GetObject<BaseReader.ReaderError>(native_p0, JniHandleOwnership.DoNotTransfer);
			BaseReader.ResultType resultType = GetObject<BaseReader.ResultType>(native_p1, JniHandleOwnership.DoNotTransfer);
			listener.OnError(error, resultType);
		}

		/// <summary>
		/// Forwards to Java. It looks up onError on the first call and keeps the ID, packs both
		/// arguments as object handles in a two-slot array (a null argument becomes a null Java
		/// reference), then calls the void method on the wrapped object.
		/// </summary>
		public unsafe void OnError(BaseReader.ReaderError p0, BaseReader.ResultType p1)
		{
			if (id_onError_Lcom_velnevio_readers_BaseReader_ReaderError_Lcom_velnevio_readers_BaseReader_ResultType_ == IntPtr.Zero)
			{
				id_onError_Lcom_velnevio_readers_BaseReader_ReaderError_Lcom_velnevio_readers_BaseReader_ResultType_ =
					JNIEnv.GetMethodID(class_ref, "onError", "(Lcom/renrino/dms/readers/BaseReader$ReaderError;Lcom/renrino/dms/readers/BaseReader$ResultType;)V");
			}
			// The stack-allocated argument block lives only for this call, which is all
			// CallVoidMethod needs.
			JValue* args = stackalloc JValue[2];
			args[0] = new JValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
			args[1] = new JValue(p1 == null ? IntPtr.Zero : ((Java.Lang.Object)p1).Handle);
			JNIEnv.CallVoidMethod(Handle, id_onError_Lcom_velnevio_readers_BaseReader_ReaderError_Lcom_velnevio_readers_BaseReader_ResultType_, args);
		}

		/// <summary>
		/// Same lazy, shared delegate pattern as the onError getter, here targeting
		/// n_OnReaderResult.
		/// </summary>
		private static Delegate GetOnReaderResult_Lcom_velnevio_readers_ReaderResult_Lcom_velnevio_readers_BaseReader_ResultType_Handler()
		{
			if (cb_onReaderResult_Lcom_velnevio_readers_ReaderResult_Lcom_velnevio_readers_BaseReader_ResultType_ == null)
			{
				cb_onReaderResult_Lcom_velnevio_readers_ReaderResult_Lcom_velnevio_readers_BaseReader_ResultType_ =
					JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, IntPtr, IntPtr>(n_OnReaderResult_Lcom_velnevio_readers_ReaderResult_Lcom_velnevio_readers_BaseReader_ResultType_));
			}
			return cb_onReaderResult_Lcom_velnevio_readers_ReaderResult_Lcom_velnevio_readers_BaseReader_ResultType_;
		}

		/// <summary>
		/// Mirrors the onError entry point, except that the first argument is wrapped as an
		/// IReaderResult peer.
		/// </summary>
		private static void n_OnReaderResult_Lcom_velnevio_readers_ReaderResult_Lcom_velnevio_readers_BaseReader_ResultType_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			IResultListener listener = GetObject<IResultListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IReaderResult result = GetObject<IReaderResult>(native_p0, JniHandleOwnership.DoNotTransfer);
			BaseReader.ResultType resultType = GetObject<BaseReader.ResultType>(native_p1, JniHandleOwnership.DoNotTransfer);
			listener.OnReaderResult(result, resultType);
		}

		/// <summary>
		/// Same lookup-once and pack-handles flow as OnError, against the onReaderResult signature.
		/// </summary>
		public unsafe void OnReaderResult(IReaderResult p0, BaseReader.ResultType p1)
		{
			if (id_onReaderResult_Lcom_velnevio_readers_ReaderResult_Lcom_velnevio_readers_BaseReader_ResultType_ == IntPtr.Zero)
			{
				id_onReaderResult_Lcom_velnevio_readers_ReaderResult_Lcom_velnevio_readers_BaseReader_ResultType_ =
					JNIEnv.GetMethodID(class_ref, "onReaderResult", "(Lcom/renrino/dms/readers/ReaderResult;Lcom/renrino/dms/readers/BaseReader$ResultType;)V");
			}
			JValue* args = stackalloc JValue[2];
			args[0] = new JValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
			args[1] = new JValue(p1 == null ? IntPtr.Zero : ((Java.Lang.Object)p1).Handle);
			JNIEnv.CallVoidMethod(Handle, id_onReaderResult_Lcom_velnevio_readers_ReaderResult_Lcom_velnevio_readers_BaseReader_ResultType_, args);
		}
	}

	/// <summary>
	/// Carries the two onError arguments unchanged to managed handlers: P0 is the reader error and
	/// P1 the result type. Its values cannot change after construction.
	/// </summary>
	public class ErrorEventArgs : EventArgs
	{
		private BaseReader.ReaderError p0;
		private BaseReader.ResultType p1;

		public ErrorEventArgs(BaseReader.ReaderError p0, BaseReader.ResultType p1)
		{
			this.p0 = p0;
			this.p1 = p1;
		}

		public BaseReader.ReaderError P0
		{
			get { return p0; }
		}

		public BaseReader.ResultType P1
		{
			get { return p1; }
		}
	}

	/// <summary>
	/// Carries the two onReaderResult arguments unchanged: P0 is the result and P1 the result type.
	/// </summary>
	public class ReaderResultEventArgs : EventArgs
	{
		private IReaderResult p0;
		private BaseReader.ResultType p1;

		public ReaderResultEventArgs(IReaderResult p0, BaseReader.ResultType p1)
		{
			this.p0 = p0;
			this.p1 = p1;
		}

		public IReaderResult P0
		{
			get { return p0; }
		}

		public BaseReader.ResultType P1
		{
			get { return p1; }
		}
	}

	/// <summary>
	/// Registered without DoNotGenerateAcw, so a Java class with this name is tied to this type;
	/// its onError and onReaderResult calls land in the methods below.
	/// </summary>
	[Register("mono/com/renrino/dms/readers/ResultListenerImplementor")]
	internal sealed class IResultListenerImplementor : Java.Lang.Object, IResultListener
	{
		/// <summary>
		/// Passed as the sender argument of every event this object raises.
		/// </summary>
		private object sender;

		/// <summary>
		/// Plain public delegate fields rather than events. Callers combine handlers into them, and
		/// __IsEmpty checks both fields for null.
		/// </summary>
		public EventHandler<ErrorEventArgs> OnErrorHandler;
		public EventHandler<ReaderResultEventArgs> OnReaderResultHandler;

		/// <summary>
		/// Creates the Java peer with its no-argument constructor in two steps. StartCreateInstance
		/// allocates the object and the base constructor takes over its local reference
		/// (TransferLocalRef); FinishCreateInstance then runs the Java constructor once the handle
		/// is bound to this object.
		/// </summary>
		public IResultListenerImplementor(object sender)
			: base(JNIEnv.StartCreateInstance("mono/com/renrino/dms/readers/ResultListenerImplementor", "()V"), JniHandleOwnership.TransferLocalRef)
		{
			JNIEnv.FinishCreateInstance(Handle, "()V");
			this.sender = sender;
		}

		public void OnError(BaseReader.ReaderError p0, BaseReader.ResultType p1)
		{
			// Copying the field to a local before the null check means that clearing the field
			// between the check and the call cannot lead to invoking null.
			EventHandler<ErrorEventArgs> handler = OnErrorHandler;
			if (handler != null)
			{
				handler(sender, new ErrorEventArgs(p0, p1));
			}
		}

		public void OnReaderResult(IReaderResult p0, BaseReader.ResultType p1)
		{
			EventHandler<ReaderResultEventArgs> handler = OnReaderResultHandler;
			if (handler != null)
			{
				handler(sender, new ReaderResultEventArgs(p0, p1));
			}
		}

		/// <summary>
		/// True only when neither handler is attached, for example after both have been removed; it
		/// reads fields only and touches no JNI state.
		/// </summary>
		internal static bool __IsEmpty(IResultListenerImplementor value)
		{
			return value.OnErrorHandler == null && value.OnReaderResultHandler == null;
		}
	}

	/// <summary>
	/// Wraps a Java class whose object is obtained through the static Instance property. The
	/// protected constructor only wraps a handle that already exists.
	/// </summary>
	[Register("com/renrino/dms/readers/Manager", DoNotGenerateAcw = true)]
	public class Manager : Java.Lang.Object
	{
		private static readonly JniPeerMembers _members = new XAPeerMembers("com/renrino/dms/readers/Manager", typeof(Manager));

		/// <summary>
		/// Lazily built delegates for the n_ methods below. Through them, Java calls reach the
		/// virtual members, including overrides in managed subclasses.
		/// </summary>
		private static Delegate cb_getCameraSettingsKBCurrentRuleName;
		private static Delegate cb_getCameraSettingsKBVersion;
		private static Delegate cb_getSdkVersion;
		private static Delegate cb_getRecommendedCameraParameters_ILjava_lang_Object_;
		private static Delegate cb_getRecommendedResolution_I;

		internal static IntPtr class_ref
		{
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override JniPeerMembers JniPeerMembers
		{
			get { return _members; }
		}

		/// <summary>
		/// The declared Manager class, which _members uses when dispatching the virtual method
		/// calls below.
		/// </summary>
		protected override IntPtr ThresholdClass
		{
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override Type ThresholdType
		{
			get { return _members.ManagedPeerType; }
		}

		protected Manager(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		private static Delegate GetGetCameraSettingsKBCurrentRuleNameHandler()
		{
			if (cb_getCameraSettingsKBCurrentRuleName == null)
			{
				cb_getCameraSettingsKBCurrentRuleName = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_GetCameraSettingsKBCurrentRuleName));
			}
			return cb_getCameraSettingsKBCurrentRuleName;
		}

		/// <summary>
		/// Called from Java. It reads the managed property, which a subclass may override, and
		/// returns a new Java string reference to the caller.
		/// </summary>
		private static IntPtr n_GetCameraSettingsKBCurrentRuleName(IntPtr jnienv, IntPtr native__this)
		{
			Manager manager = GetObject<Manager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString(manager.CameraSettingsKBCurrentRuleName);
		}

		/// <summary>
		/// The returned local reference is handed to GetString with TransferLocalRef, which
		/// converts it to a managed string and takes ownership of the reference.
		/// </summary>
		public virtual unsafe string CameraSettingsKBCurrentRuleName
		{
			[Register("getCameraSettingsKBCurrentRuleName", "()Ljava/lang/String;", "GetGetCameraSettingsKBCurrentRuleNameHandler")]
			get
			{
				JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("getCameraSettingsKBCurrentRuleName.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same lazy delegate pattern, for getCameraSettingsKBVersion.
		/// </summary>
		private static Delegate GetGetCameraSettingsKBVersionHandler()
		{
			if (cb_getCameraSettingsKBVersion == null)
			{
				cb_getCameraSettingsKBVersion = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_GetCameraSettingsKBVersion));
			}
			return cb_getCameraSettingsKBVersion;
		}

		private static IntPtr n_GetCameraSettingsKBVersion(IntPtr jnienv, IntPtr native__this)
		{
			Manager manager = GetObject<Manager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString(manager.CameraSettingsKBVersion);
		}

		/// <summary>
		/// Same call-and-convert flow as CameraSettingsKBCurrentRuleName, for the version string.
		/// </summary>
		public virtual unsafe string CameraSettingsKBVersion
		{
			[Register("getCameraSettingsKBVersion", "()Ljava/lang/String;", "GetGetCameraSettingsKBVersionHandler")]
			get
			{
				JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("getCameraSettingsKBVersion.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Calls the static Java getInstance. The connector is empty because a static member cannot
		/// be overridden, and GetObject maps the returned local reference to a managed Manager
		/// while taking ownership of it.
		/// </summary>
		public static unsafe Manager Instance
		{
			[Register("getInstance", "()Lcom/renrino/dms/readers/Manager;", "")]
			get
			{
				JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("getInstance.()Lcom/renrino/dms/readers/Manager;", null);
				return GetObject<Manager>(result.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same lazy delegate pattern, for getSdkVersion.
		/// </summary>
		private static Delegate GetGetSdkVersionHandler()
		{
			if (cb_getSdkVersion == null)
			{
				cb_getSdkVersion = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_GetSdkVersion));
			}
			return cb_getSdkVersion;
		}

		private static IntPtr n_GetSdkVersion(IntPtr jnienv, IntPtr native__this)
		{
			Manager manager = GetObject<Manager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString(manager.SdkVersion);
		}

		/// <summary>
		/// Same call-and-convert flow as the other string getters.
		/// </summary>
		public virtual unsafe string SdkVersion
		{
			[Register("getSdkVersion", "()Ljava/lang/String;", "GetGetSdkVersionHandler")]
			get
			{
				JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("getSdkVersion.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The two overloads differ only in the Java error type. The full signature in the key
		/// selects the matching Java overload, and a null argument is passed as a null reference.
		/// </summary>
		[Register("getDescriptionForErrorCode", "(Lcom/renrino/dms/readers/BaseReader$ReaderError;)Ljava/lang/String;", "")]
		public static unsafe string GetDescriptionForErrorCode(BaseReader.ReaderError p0)
		{
			JniArgumentValue* args = stackalloc JniArgumentValue[1];
			args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
			JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("getDescriptionForErrorCode.(Lcom/renrino/dms/readers/BaseReader$ReaderError;)Ljava/lang/String;", args);
			return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Resolver counterpart of the overload above; the flow is identical apart from the
		/// argument's Java type.
		/// </summary>
		[Register("getDescriptionForErrorCode", "(Lcom/renrino/dms/resolver/Resolver$ResolveError;)Ljava/lang/String;", "")]
		public static unsafe string GetDescriptionForErrorCode(Com.Renrino.Dms.Resolver.Resolver.ResolveError p0)
		{
			JniArgumentValue* args = stackalloc JniArgumentValue[1];
			args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
			JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("getDescriptionForErrorCode.(Lcom/renrino/dms/resolver/Resolver$ResolveError;)Ljava/lang/String;", args);
			return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
		}

		private static Delegate GetGetRecommendedCameraParameters_ILjava_lang_Object_Handler()
		{
			if (cb_getRecommendedCameraParameters_ILjava_lang_Object_ == null)
			{
				cb_getRecommendedCameraParameters_ILjava_lang_Object_ = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, int, IntPtr, IntPtr>(n_GetRecommendedCameraParameters_ILjava_lang_Object_));
			}
			return cb_getRecommendedCameraParameters_ILjava_lang_Object_;
		}

		/// <summary>
		/// The int passes through as is, and native_p1 is wrapped without taking ownership.
		/// ToLocalJniHandle turns the managed result into a new local reference that Java receives.
		/// </summary>
		private static IntPtr n_GetRecommendedCameraParameters_ILjava_lang_Object_(IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			Manager manager = GetObject<Manager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Java.Lang.Object parameters = GetObject<Java.Lang.Object>(native_p1, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle(manager.GetRecommendedCameraParameters(p0, parameters));
		}

		/// <summary>
		/// The int goes as a primitive JNI value and the object as its handle (zero when null). The
		/// result is typed only as Java.Lang.Object, and its actual class is whatever the Java side
		/// returns.
		/// </summary>
		[Register("getRecommendedCameraParameters", "(ILjava/lang/Object;)Ljava/lang/Object;", "GetGetRecommendedCameraParameters_ILjava_lang_Object_Handler")]
		public virtual unsafe Java.Lang.Object GetRecommendedCameraParameters(int p0, Java.Lang.Object p1)
		{
			JniArgumentValue* args = stackalloc JniArgumentValue[2];
			args[0] = new JniArgumentValue(p0);
			args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : p1.Handle);
			JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("getRecommendedCameraParameters.(ILjava/lang/Object;)Ljava/lang/Object;", this, args);
			return GetObject<Java.Lang.Object>(result.Handle, JniHandleOwnership.TransferLocalRef);
		}

		private static Delegate GetGetRecommendedResolution_IHandler()
		{
			if (cb_getRecommendedResolution_I == null)
			{
				cb_getRecommendedResolution_I = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, int, IntPtr>(n_GetRecommendedResolution_I));
			}
			return cb_getRecommendedResolution_I;
		}

		/// <summary>
		/// Returns the managed result to Java as a fresh local reference.
		/// </summary>
		private static IntPtr n_GetRecommendedResolution_I(IntPtr jnienv, IntPtr native__this, int p0)
		{
			Manager manager = GetObject<Manager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle(manager.GetRecommendedResolution(p0));
		}

		/// <summary>
		/// Passes the int as a primitive and wraps the returned android.graphics.Point as a managed
		/// peer, taking its local reference.
		/// </summary>
		[Register("getRecommendedResolution", "(I)Landroid/graphics/Point;", "GetGetRecommendedResolution_IHandler")]
		public virtual unsafe Android.Graphics.Point GetRecommendedResolution(int p0)
		{
			JniArgumentValue* args = stackalloc JniArgumentValue[1];
			args[0] = new JniArgumentValue(p0);
			JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("getRecommendedResolution.(I)Landroid/graphics/Point;", this, args);
			return GetObject<Android.Graphics.Point>(result.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Wraps a Java exception class so managed code can construct and throw it with either an int
	/// or a string argument.
	/// </summary>
	[Register("com/renrino/dms/readers/ReaderException", DoNotGenerateAcw = true)]
	public class ReaderException : Java.Lang.Exception
	{
		private static readonly JniPeerMembers _members = new XAPeerMembers("com/renrino/dms/readers/ReaderException", typeof(ReaderException));

		internal static IntPtr class_ref
		{
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override JniPeerMembers JniPeerMembers
		{
			get { return _members; }
		}

		protected override IntPtr ThresholdClass
		{
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override Type ThresholdType
		{
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java exception handle without creating a new object.
		/// </summary>
		protected ReaderException(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		/// <summary>
		/// The base is given a zero handle so the Java object is created here. If a handle is
		/// already attached, the Java object exists and nothing more is created.
		/// </summary>
		[Register(".ctor", "(I)V", "")]
		public unsafe ReaderException(int a)
			: base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
			{
				return;
			}
			JniArgumentValue* args = stackalloc JniArgumentValue[1];
			args[0] = new JniArgumentValue(a);
			// StartCreateInstance takes GetType(), so a managed subclass gets its own Java class.
			// The handle is set before FinishCreateInstance so the Java constructor runs against
			// an object already bound to this peer.
			JniObjectReference instance = _members.InstanceMethods.StartCreateInstance("(I)V", GetType(), args);
			SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance("(I)V", this, args);
		}

		[Register(".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe ReaderException(string a)
			: base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
			{
				return;
			}
			// NewString creates a local reference owned here. The finally block deletes it whether
			// construction succeeds or throws, and deleting the local reference does not free a
			// string the Java exception still refers to.
			IntPtr message = JNIEnv.NewString(a);
			try
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[1];
				args[0] = new JniArgumentValue(message);
				JniObjectReference instance = _members.InstanceMethods.StartCreateInstance("(Ljava/lang/String;)V", GetType(), args);
				SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance("(Ljava/lang/String;)V", this, args);
			}
			finally
			{
				JNIEnv.DeleteLocalRef(message);
			}
		}
	}
}
