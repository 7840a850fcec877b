/*
 * Exposes a Java class to C# as a managed peer, so that a Java object holding one scanned code's
 * data can be read through C# properties and methods. Each getter and method looks up its Java
 * method in the shared static _members table by a "name.signature" key, invokes it on the Java
 * instance, and converts any string result while releasing the JNI local reference it arrived in.
 * Each member also has a cached delegate and a static n_ callback that carry calls the other way,
 * from Java into a managed subclass that overrides the member. An instance gets its Java handle
 * either from the runtime, through the protected constructor, or by creating a new Java object in
 * the string constructor. Every call below needs that handle to be set.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renrino.Dms.Imported {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.renrino.dms.imported']/class[@name='CpmBase']"
	[global::Android.Runtime.Register ("com/renrino/dms/imported/CpmBase", DoNotGenerateAcw=true)]
	public unsafe class CpmBase : global::Java.Lang.Object {

		/// <summary>
		/// One table shared by all instances and bound to the Java class by its JNI name. It
		/// resolves and caches the Java class and the method IDs that every getter and method below
		/// looks up by its __id string. The JNI name must match the Java class exactly, or every
		/// call fails at lookup.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/renrino/dms/imported/CpmBase", typeof (CpmBase));

		/// <summary>
		/// Returns the raw JNI handle of the Java class held in _members, for code that needs the
		/// class reference itself rather than an instance. The new modifier hides the member of the
		/// same name in the base class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the shared table to the base class. The Invoke helpers check the instance against
		/// its declaring type and use the result to choose between a virtual Java call and a
		/// non-virtual call to the Java implementation. The non-virtual call is what stops a
		/// managed override that calls base from looping back into itself.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The base class reads ThresholdClass and ThresholdType together to tell whether an
		/// instance is exactly this bound type or a managed subclass of it. Both come from
		/// _members, so they always describe the same Java class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The managed type that _members was built with, which is always CpmBase even when the
		/// instance is a subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists when the runtime brings it into managed code.
		/// The transfer argument says whether this peer takes ownership of javaReference, and no
		/// Java method is called here.
		/// </summary>
		protected CpmBase (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.renrino.dms.imported']/class[@name='CpmBase']/constructor[@name='CpmBase' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe CpmBase (string p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// This key names the Java constructor that takes one String and returns void. The base
			// call above starts the peer with no handle, so this body can create the Java object.
			const string __id = "(Ljava/lang/String;)V";
			// The handle can already be set when the runtime is activating this peer for a Java
			// object that exists. In that case no second Java object is created and p0 is ignored.
			if (Handle != IntPtr.Zero)
				return;

			// Makes a JNI local reference for p0 that lives only until the finally block deletes
			// it. The string reference is therefore released whether creation succeeds or throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// One argument slot on the stack, matching the single String in the signature.
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Passes the runtime type of this, not CpmBase, so the Java object is allocated
				// for the actual managed type, which may be a subclass. The reference that comes
				// back is a local one.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				// TransferLocalRef makes the peer own the new object and releases the local
				// reference, so the handle stays valid after the current JNI frame ends. This step
				// must come before FinishCreateInstance, which works on the handle it sets.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor with p0 on the object just allocated, which completes
				// the two-step creation.
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Only the temporary string reference is dropped here, because the object handle
				// is already owned by the peer.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Holds the delegate for n_GetBarcodeValue once it has been requested. The Register
		/// attribute on BarcodeValue names GetGetBarcodeValueHandler, so the runtime can find this
		/// handler by name when a managed subclass overrides the property and Java needs a native
		/// entry point for it.
		/// </summary>
		static Delegate cb_getBarcodeValue;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate only while the field is still null and returns the stored one on
		/// every later request. The cast fixes the native shape: a JNIEnv pointer and an object
		/// handle in, a string handle out.
		/// </summary>
		static Delegate GetGetBarcodeValueHandler ()
		{
			if (cb_getBarcodeValue == null)
				cb_getBarcodeValue = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBarcodeValue);
			return cb_getBarcodeValue;
		}

		/// <summary>
		/// Entry point for Java calling getBarcodeValue on an object whose managed peer overrides
		/// it. It resolves the managed peer, reads the virtual property so the override runs, and
		/// returns the result as a new JNI string reference that Java receives.
		/// </summary>
		static IntPtr n_GetBarcodeValue (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the incoming handle belongs to the Java caller, so the
			// lookup must neither adopt it nor free it.
			global::Com.Renrino.Dms.Imported.CpmBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Imported.CpmBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.BarcodeValue);
		}
#pragma warning restore 0169

		/// <summary>
		/// getCpmPath uses the same arrangement: a cached delegate, a handler that fills it on
		/// first use, and a callback that returns CpmPath to Java.
		/// </summary>
		static Delegate cb_getCpmPath;
#pragma warning disable 0169
		static Delegate GetGetCpmPathHandler ()
		{
			if (cb_getCpmPath == null)
				cb_getCpmPath = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCpmPath);
			return cb_getCpmPath;
		}

		/// <summary>
		/// Reads CpmPath through virtual dispatch, so an override in a managed subclass supplies
		/// the string Java receives.
		/// </summary>
		static IntPtr n_GetCpmPath (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Dms.Imported.CpmBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Imported.CpmBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.CpmPath);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the getGrid callback. It stays null until GetGetGridHandler is first
		/// called.
		/// </summary>
		static Delegate cb_getGrid;
#pragma warning disable 0169
		static Delegate GetGetGridHandler ()
		{
			if (cb_getGrid == null)
				cb_getGrid = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetGrid);
			return cb_getGrid;
		}

		/// <summary>
		/// Java-to-managed path for Grid: the peer is looked up without taking the reference, and
		/// the managed string result is turned into a new Java string.
		/// </summary>
		static IntPtr n_GetGrid (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Dms.Imported.CpmBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Imported.CpmBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Grid);
		}
#pragma warning restore 0169

		/// <summary>
		/// The boolean callbacks follow the same pattern but return a bool by value, so no JNI
		/// reference is created on the way back.
		/// </summary>
		static Delegate cb_isAudio;
#pragma warning disable 0169
		static Delegate GetIsAudioHandler ()
		{
			if (cb_isAudio == null)
				cb_isAudio = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsAudio);
			return cb_isAudio;
		}

		/// <summary>
		/// Returns IsAudio from the managed peer. There is nothing to release.
		/// </summary>
		static bool n_IsAudio (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Dms.Imported.CpmBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Imported.CpmBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsAudio;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the isCode128 callback, with the same lazy fill as the string
		/// handlers.
		/// </summary>
		static Delegate cb_isCode128;
#pragma warning disable 0169
		static Delegate GetIsCode128Handler ()
		{
			if (cb_isCode128 == null)
				cb_isCode128 = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsCode128);
			return cb_isCode128;
		}

		/// <summary>
		/// Lets a managed override of IsCode128 answer when Java calls isCode128 on this object.
		/// </summary>
		static bool n_IsCode128 (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Dms.Imported.CpmBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Imported.CpmBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsCode128;
		}
#pragma warning restore 0169

		static Delegate cb_isCode39;
#pragma warning disable 0169
		static Delegate GetIsCode39Handler ()
		{
			if (cb_isCode39 == null)
				cb_isCode39 = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsCode39);
			return cb_isCode39;
		}

		/// <summary>
		/// Routes a Java isCode39 call into the managed IsCode39 property, so any override of it
		/// runs.
		/// </summary>
		static bool n_IsCode39 (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Dms.Imported.CpmBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Imported.CpmBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsCode39;
		}
#pragma warning restore 0169

		static Delegate cb_isCodeITF;
#pragma warning disable 0169
		static Delegate GetIsCodeITFHandler ()
		{
			if (cb_isCodeITF == null)
				cb_isCodeITF = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsCodeITF);
			return cb_isCodeITF;
		}

		/// <summary>
		/// isCodeITF and isCodeITF_GTIN below are separate Java methods, each with its own callback
		/// and delegate. Nothing in this class relates their results.
		/// </summary>
		static bool n_IsCodeITF (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Dms.Imported.CpmBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Imported.CpmBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsCodeITF;
		}
#pragma warning restore 0169

		static Delegate cb_isCodeITF_GTIN;
#pragma warning disable 0169
		static Delegate GetIsCodeITF_GTINHandler ()
		{
			if (cb_isCodeITF_GTIN == null)
				cb_isCodeITF_GTIN = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsCodeITF_GTIN);
			return cb_isCodeITF_GTIN;
		}

		/// <summary>
		/// Returns IsCodeITF_GTIN from the managed peer, so a subclass override decides what Java
		/// sees.
		/// </summary>
		static bool n_IsCodeITF_GTIN (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Dms.Imported.CpmBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Imported.CpmBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsCodeITF_GTIN;
		}
#pragma warning restore 0169

		static Delegate cb_isDataBar;
#pragma warning disable 0169
		static Delegate GetIsDataBarHandler ()
		{
			if (cb_isDataBar == null)
				cb_isDataBar = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsDataBar);
			return cb_isDataBar;
		}

		/// <summary>
		/// Routes Java's isDataBar to IsDataBar on the managed peer.
		/// </summary>
		static bool n_IsDataBar (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Dms.Imported.CpmBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Imported.CpmBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsDataBar;
		}
#pragma warning restore 0169

		static Delegate cb_isEncodedUPCE;
#pragma warning disable 0169
		static Delegate GetIsEncodedUPCEHandler ()
		{
			if (cb_isEncodedUPCE == null)
				cb_isEncodedUPCE = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsEncodedUPCE);
			return cb_isEncodedUPCE;
		}

		/// <summary>
		/// Routes Java's isEncodedUPCE to IsEncodedUPCE. It is a different member from IsValidUPCE
		/// further down, and each has its own Java method.
		/// </summary>
		static bool n_IsEncodedUPCE (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Dms.Imported.CpmBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Imported.CpmBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsEncodedUPCE;
		}
#pragma warning restore 0169

		static Delegate cb_isGiai;
#pragma warning disable 0169
		static Delegate GetIsGiaiHandler ()
		{
			if (cb_isGiai == null)
				cb_isGiai = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsGiai);
			return cb_isGiai;
		}

		/// <summary>
		/// Routes Java's isGiai to IsGiai on the managed peer.
		/// </summary>
		static bool n_IsGiai (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Dms.Imported.CpmBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Imported.CpmBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsGiai;
		}
#pragma warning restore 0169

		static Delegate cb_isImage;
#pragma warning disable 0169
		static Delegate GetIsImageHandler ()
		{
			if (cb_isImage == null)
				cb_isImage = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsImage);
			return cb_isImage;
		}

		/// <summary>
		/// Routes Java's isImage to IsImage. The more specific image checks that follow each have
		/// their own callback, and this class derives none of them from another.
		/// </summary>
		static bool n_IsImage (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Dms.Imported.CpmBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Imported.CpmBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsImage;
		}
#pragma warning restore 0169

		static Delegate cb_isImageRenrino;
#pragma warning disable 0169
		static Delegate GetIsImageRenrinoHandler ()
		{
			if (cb_isImageRenrino == null)
				cb_isImageRenrino = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsImageRenrino);
			return cb_isImageRenrino;
		}

		static bool n_IsImageRenrino (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Dms.Imported.CpmBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Imported.CpmBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsImageRenrino;
		}
#pragma warning restore 0169

		static Delegate cb_isImageRecognition;
#pragma warning disable 0169
		static Delegate GetIsImageRecognitionHandler ()
		{
			if (cb_isImageRecognition == null)
				cb_isImageRecognition = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsImageRecognition);
			return cb_isImageRecognition;
		}

		/// <summary>
		/// Routes Java's isImageRecognition to IsImageRecognition.
		/// </summary>
		static bool n_IsImageRecognition (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Dms.Imported.CpmBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Imported.CpmBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsImageRecognition;
		}
#pragma warning restore 0169

		static Delegate cb_isImageRecognitionWithGtin;
#pragma warning disable 0169
		static Delegate GetIsImageRecognitionWithGtinHandler ()
		{
			if (cb_isImageRecognitionWithGtin == null)
				cb_isImageRecognitionWithGtin = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsImageRecognitionWithGtin);
			return cb_isImageRecognitionWithGtin;
		}

		/// <summary>
		/// Routes Java's isImageRecognitionWithGtin to IsImageRecognitionWithGtin, a member
		/// separate from IsImageRecognition.
		/// </summary>
		static bool n_IsImageRecognitionWithGtin (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Dms.Imported.CpmBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Imported.CpmBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsImageRecognitionWithGtin;
		}
#pragma warning restore 0169

		static Delegate cb_isImageWatermark;
#pragma warning disable 0169
		static Delegate GetIsImageWatermarkHandler ()
		{
			if (cb_isImageWatermark == null)
				cb_isImageWatermark = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsImageWatermark);
			return cb_isImageWatermark;
		}

		/// <summary>
		/// Routes Java's isImageWatermark to IsImageWatermark. The mobile, product and with-GTIN
		/// watermark checks below are separate calls.
		/// </summary>
		static bool n_IsImageWatermark (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Dms.Imported.CpmBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Imported.CpmBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsImageWatermark;
		}
#pragma warning restore 0169

		static Delegate cb_isMobileWatermark;
#pragma warning disable 0169
		static Delegate GetIsMobileWatermarkHandler ()
		{
			if (cb_isMobileWatermark == null)
				cb_isMobileWatermark = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsMobileWatermark);
			return cb_isMobileWatermark;
		}

		/// <summary>
		/// Routes Java's isMobileWatermark to IsMobileWatermark.
		/// </summary>
		static bool n_IsMobileWatermark (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Dms.Imported.CpmBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Imported.CpmBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsMobileWatermark;
		}
#pragma warning restore 0169

		static Delegate cb_isObscured;
#pragma warning disable 0169
		static Delegate GetIsObscuredHandler ()
		{
			if (cb_isObscured == null)
				cb_isObscured = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsObscured);
			return cb_isObscured;
		}

		/// <summary>
		/// Returns IsObscured as the managed peer reports it. It is a separate call from the
		/// obscuring methods further down, and no state here links them.
		/// </summary>
		static bool n_IsObscured (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Dms.Imported.CpmBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Imported.CpmBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsObscured;
		}
#pragma warning restore 0169

		static Delegate cb_isProductWatermark;
#pragma warning disable 0169
		static Delegate GetIsProductWatermarkHandler ()
		{
			if (cb_isProductWatermark == null)
				cb_isProductWatermark = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsProductWatermark);
			return cb_isProductWatermark;
		}

		/// <summary>
		/// Routes Java's isProductWatermark to IsProductWatermark.
		/// </summary>
		static bool n_IsProductWatermark (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Dms.Imported.CpmBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Imported.CpmBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsProductWatermark;
		}
#pragma warning restore 0169

		static Delegate cb_isQRCode;
#pragma warning disable 0169
		static Delegate GetIsQRCodeHandler ()
		{
			if (cb_isQRCode == null)
				cb_isQRCode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsQRCode);
			return cb_isQRCode;
		}

		/// <summary>
		/// Routes Java's isQRCode to IsQRCode.
		/// </summary>
		static bool n_IsQRCode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Dms.Imported.CpmBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Imported.CpmBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsQRCode;
		}
#pragma warning restore 0169

		static Delegate cb_isValidEAN13;
#pragma warning disable 0169
		static Delegate GetIsValidEAN13Handler ()
		{
			if (cb_isValidEAN13 == null)
				cb_isValidEAN13 = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsValidEAN13);
			return cb_isValidEAN13;
		}

		/// <summary>
		/// Routes Java's isValidEAN13 to IsValidEAN13. The EAN8, UPCA and UPCE validity checks that
		/// follow each use their own delegate field.
		/// </summary>
		static bool n_IsValidEAN13 (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Dms.Imported.CpmBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Imported.CpmBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsValidEAN13;
		}
#pragma warning restore 0169

		static Delegate cb_isValidEAN8;
#pragma warning disable 0169
		static Delegate GetIsValidEAN8Handler ()
		{
			if (cb_isValidEAN8 == null)
				cb_isValidEAN8 = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsValidEAN8);
			return cb_isValidEAN8;
		}

		/// <summary>
		/// Routes Java's isValidEAN8 to IsValidEAN8.
		/// </summary>
		static bool n_IsValidEAN8 (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Dms.Imported.CpmBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Imported.CpmBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsValidEAN8;
		}
#pragma warning restore 0169

		static Delegate cb_isValidUPCA;
#pragma warning disable 0169
		static Delegate GetIsValidUPCAHandler ()
		{
			if (cb_isValidUPCA == null)
				cb_isValidUPCA = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsValidUPCA);
			return cb_isValidUPCA;
		}

		/// <summary>
		/// Routes Java's isValidUPCA to IsValidUPCA.
		/// </summary>
		static bool n_IsValidUPCA (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Dms.Imported.CpmBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Imported.CpmBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsValidUPCA;
		}
#pragma warning restore 0169

		static Delegate cb_isValidUPCE;
#pragma warning disable 0169
		static Delegate GetIsValidUPCEHandler ()
		{
			if (cb_isValidUPCE == null)
				cb_isValidUPCE = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsValidUPCE);
			return cb_isValidUPCE;
		}

		/// <summary>
		/// Routes Java's isValidUPCE to IsValidUPCE.
		/// </summary>
		static bool n_IsValidUPCE (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Dms.Imported.CpmBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Imported.CpmBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsValidUPCE;
		}
#pragma warning restore 0169

		static Delegate cb_isWatermarkWithGtin;
#pragma warning disable 0169
		static Delegate GetIsWatermarkWithGtinHandler ()
		{
			if (cb_isWatermarkWithGtin == null)
				cb_isWatermarkWithGtin = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsWatermarkWithGtin);
			return cb_isWatermarkWithGtin;
		}

		/// <summary>
		/// Routes Java's isWatermarkWithGtin to IsWatermarkWithGtin.
		/// </summary>
		static bool n_IsWatermarkWithGtin (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Dms.Imported.CpmBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Imported.CpmBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsWatermarkWithGtin;
		}
#pragma warning restore 0169

		static Delegate cb_getProtocol;
#pragma warning disable 0169
		static Delegate GetGetProtocolHandler ()
		{
			if (cb_getProtocol == null)
				cb_getProtocol = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetProtocol);
			return cb_getProtocol;
		}

		/// <summary>
		/// The string callback for Protocol. The managed result is turned into a new Java string,
		/// which JNI frees after the native call returns.
		/// </summary>
		static IntPtr n_GetProtocol (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Dms.Imported.CpmBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Imported.CpmBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Protocol);
		}
#pragma warning restore 0169

		static Delegate cb_getSubType;
#pragma warning disable 0169
		static Delegate GetGetSubTypeHandler ()
		{
			// The delegate shape ends in int, so n_GetSubType hands Java a primitive by value.
			if (cb_getSubType == null)
				cb_getSubType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetSubType);
			return cb_getSubType;
		}

		static int n_GetSubType (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Dms.Imported.CpmBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Imported.CpmBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns SubType as an int straight to Java, so no reference is created.
			return __this.SubType;
		}
#pragma warning restore 0169

		static Delegate cb_getTypeString;
#pragma warning disable 0169
		static Delegate GetGetTypeStringHandler ()
		{
			if (cb_getTypeString == null)
				cb_getTypeString = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTypeString);
			return cb_getTypeString;
		}

		/// <summary>
		/// The string callback for TypeString, following the same conversion as the other string
		/// getters.
		/// </summary>
		static IntPtr n_GetTypeString (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Dms.Imported.CpmBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Imported.CpmBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.TypeString);
		}
#pragma warning restore 0169

		static Delegate cb_getValue;
#pragma warning disable 0169
		static Delegate GetGetValueHandler ()
		{
			if (cb_getValue == null)
				cb_getValue = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetValue);
			return cb_getValue;
		}

		/// <summary>
		/// The string callback for Value. This is a separate Java method from getBarcodeValue, and
		/// this class does not compare the two.
		/// </summary>
		static IntPtr n_GetValue (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Dms.Imported.CpmBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Imported.CpmBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Value);
		}
#pragma warning restore 0169

		static Delegate cb_getVersion;
#pragma warning disable 0169
		static Delegate GetGetVersionHandler ()
		{
			if (cb_getVersion == null)
				cb_getVersion = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetVersion);
			return cb_getVersion;
		}

		/// <summary>
		/// The string callback for Version. Version is a string here, while
		/// GetValueForVersionAndSubtype takes ints, and this class does no conversion between them.
		/// </summary>
		static IntPtr n_GetVersion (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Dms.Imported.CpmBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Imported.CpmBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Version);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.imported']/class[@name='CpmBase']/method[@name='getObscuredCpmPath' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("getObscuredCpmPath", "(Z)Ljava/lang/String;", "GetGetObscuredCpmPath_ZHandler")]
		public virtual unsafe string GetObscuredCpmPath (bool p0)
		{
			// The key joins the Java name and the JNI signature: one boolean in, a String out. It
			// must match the Java method exactly, or the lookup in _members fails.
			const string __id = "getObscuredCpmPath.(Z)Ljava/lang/String;";
			var __args = stackalloc JniArgumentValue [1];
			// p0 fills the single boolean slot. What true or false selects is decided by the Java
			// implementation.
			__args [0] = new JniArgumentValue (p0);
			// The call returns a local reference to the Java result string.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// GetString copies the characters into a managed string and, because of
			// TransferLocalRef, then deletes the local reference. Without that, repeated calls in
			// one JNI frame would pile up local references.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_getObscuredCpmPath_Z;
#pragma warning disable 0169
		static Delegate GetGetObscuredCpmPath_ZHandler ()
		{
			if (cb_getObscuredCpmPath_Z == null)
				cb_getObscuredCpmPath_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_GetObscuredCpmPath_Z);
			return cb_getObscuredCpmPath_Z;
		}

		/// <summary>
		/// Java calls this with its boolean already unwrapped. The managed GetObscuredCpmPath, or
		/// an override of it, produces the string handed back.
		/// </summary>
		static IntPtr n_GetObscuredCpmPath_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Renrino.Dms.Imported.CpmBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Imported.CpmBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GetObscuredCpmPath (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.imported']/class[@name='CpmBase']/method[@name='getValueForVersionAndSubtype' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("getValueForVersionAndSubtype", "(II)Ljava/lang/String;", "GetGetValueForVersionAndSubtype_IIHandler")]
		public virtual unsafe string GetValueForVersionAndSubtype (int p0, int p1)
		{
			// Two int parameters in order, then a String return.
			const string __id = "getValueForVersionAndSubtype.(II)Ljava/lang/String;";
			var __args = stackalloc JniArgumentValue [2];
			// The slots must follow the signature order. For example,
			// GetValueForVersionAndSubtype(2, 5) sends 2 as the first int and 5 as the second, and
			// swapping these two assignments would swap what Java receives.
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (p1);
			// One virtual Java call with both slots. The result comes back as a local string
			// reference.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_getValueForVersionAndSubtype_II;
#pragma warning disable 0169
		static Delegate GetGetValueForVersionAndSubtype_IIHandler ()
		{
			if (cb_getValueForVersionAndSubtype_II == null)
				cb_getValueForVersionAndSubtype_II = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, IntPtr>) n_GetValueForVersionAndSubtype_II);
			return cb_getValueForVersionAndSubtype_II;
		}

		/// <summary>
		/// Java's two ints arrive as p0 and p1 in the same order and pass straight to the managed
		/// method, which a subclass may override.
		/// </summary>
		static IntPtr n_GetValueForVersionAndSubtype_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			global::Com.Renrino.Dms.Imported.CpmBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Imported.CpmBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GetValueForVersionAndSubtype (p0, p1));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.imported']/class[@name='CpmBase']/method[@name='is1DBarCode' and count(parameter)=0]"
		[Register ("is1DBarCode", "()Z", "GetIs1DBarCodeHandler")]
		public virtual unsafe bool Is1DBarCode ()
		{
			// The method takes no arguments, so the call below passes null instead of an argument
			// buffer.
			const string __id = "is1DBarCode.()Z";
			// The boolean comes back as a plain value, so unlike the string members there is no
			// reference to release.
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		static Delegate cb_is1DBarCode;
#pragma warning disable 0169
		static Delegate GetIs1DBarCodeHandler ()
		{
			if (cb_is1DBarCode == null)
				cb_is1DBarCode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_Is1DBarCode);
			return cb_is1DBarCode;
		}

		static bool n_Is1DBarCode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Renrino.Dms.Imported.CpmBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Imported.CpmBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Calls the managed method rather than a property, matching how Is1DBarCode is
			// declared on this side.
			return __this.Is1DBarCode ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.imported']/class[@name='CpmBase']/method[@name='obscureValueString' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("obscureValueString", "(Z)Ljava/lang/String;", "GetObscureValueString_ZHandler")]
		public virtual unsafe string ObscureValueString (bool p0)
		{
			// Same shape as getObscuredCpmPath, one boolean in and a String out, but it targets
			// the value rather than the path.
			const string __id = "obscureValueString.(Z)Ljava/lang/String;";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// Invokes virtually, or non-virtually when the instance is a managed subclass, as
			// decided from JniPeerMembers above.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Converts the result and frees the local reference in one step.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_obscureValueString_Z;
#pragma warning disable 0169
		static Delegate GetObscureValueString_ZHandler ()
		{
			if (cb_obscureValueString_Z == null)
				cb_obscureValueString_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_ObscureValueString_Z);
			return cb_obscureValueString_Z;
		}

		static IntPtr n_ObscureValueString_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Renrino.Dms.Imported.CpmBase __this = global::Java.Lang.Object.GetObject<global::Com.Renrino.Dms.Imported.CpmBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Passes the Java boolean to the managed ObscureValueString and wraps its string
			// result for Java.
			return JNIEnv.NewString (__this.ObscureValueString (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Each read makes a fresh Java call and builds a fresh managed string. Nothing is cached
		/// on this side, so frequent reads each cost a JNI round trip.
		/// </summary>
		public virtual string BarcodeValue {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.imported']/class[@name='CpmBase']/method[@name='getBarcodeValue' and count(parameter)=0]"
			[Register ("getBarcodeValue", "()Ljava/lang/String;", "GetGetBarcodeValueHandler")]
			get {
				const string __id = "getBarcodeValue.()Ljava/lang/String;";

				// Null stands for the argument pointer because getBarcodeValue takes no
				// parameters.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Releases the returned local reference after the characters are copied.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Returns the plain path string, while GetObscuredCpmPath asks Java for another form. They
		/// are independent calls with no state shared here.
		/// </summary>
		public virtual string CpmPath {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.imported']/class[@name='CpmBase']/method[@name='getCpmPath' and count(parameter)=0]"
			[Register ("getCpmPath", "()Ljava/lang/String;", "GetGetCpmPathHandler")]
			get {
				const string __id = "getCpmPath.()Ljava/lang/String;";

				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Same conversion and release as the other string getters.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Reads getGrid once per access. Like the other getters, it is virtual, so a subclass can
		/// replace it.
		/// </summary>
		public virtual string Grid {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.imported']/class[@name='CpmBase']/method[@name='getGrid' and count(parameter)=0]"
			[Register ("getGrid", "()Ljava/lang/String;", "GetGetGridHandler")]
			get {
				const string __id = "getGrid.()Ljava/lang/String;";

				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Each bool property is a single virtual Java boolean call with no arguments and nothing
		/// to free.
		/// </summary>
		public virtual bool IsAudio {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.imported']/class[@name='CpmBase']/method[@name='isAudio' and count(parameter)=0]"
			[Register ("isAudio", "()Z", "GetIsAudioHandler")]
			get {
				const string __id = "isAudio.()Z";

				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		public virtual bool IsCode128 {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.imported']/class[@name='CpmBase']/method[@name='isCode128' and count(parameter)=0]"
			[Register ("isCode128", "()Z", "GetIsCode128Handler")]
			get {
				const string __id = "isCode128.()Z";

				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				// The value Java returns for isCode128 is passed on unchanged.
				return __rm;
			}
		}

		public virtual bool IsCode39 {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.imported']/class[@name='CpmBase']/method[@name='isCode39' and count(parameter)=0]"
			[Register ("isCode39", "()Z", "GetIsCode39Handler")]
			get {
				const string __id = "isCode39.()Z";

				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		public virtual bool IsCodeITF {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.imported']/class[@name='CpmBase']/method[@name='isCodeITF' and count(parameter)=0]"
			[Register ("isCodeITF", "()Z", "GetIsCodeITFHandler")]
			get {
				const string __id = "isCodeITF.()Z";

				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Reads isCodeITF_GTIN directly, never combining it with IsCodeITF.
		/// </summary>
		public virtual bool IsCodeITF_GTIN {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.imported']/class[@name='CpmBase']/method[@name='isCodeITF_GTIN' and count(parameter)=0]"
			[Register ("isCodeITF_GTIN", "()Z", "GetIsCodeITF_GTINHandler")]
			get {
				const string __id = "isCodeITF_GTIN.()Z";

				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		public virtual bool IsDataBar {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.imported']/class[@name='CpmBase']/method[@name='isDataBar' and count(parameter)=0]"
			[Register ("isDataBar", "()Z", "GetIsDataBarHandler")]
			get {
				const string __id = "isDataBar.()Z";

				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				// The value Java returns for isDataBar is passed on unchanged.
				return __rm;
			}
		}

		public virtual bool IsEncodedUPCE {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.imported']/class[@name='CpmBase']/method[@name='isEncodedUPCE' and count(parameter)=0]"
			[Register ("isEncodedUPCE", "()Z", "GetIsEncodedUPCEHandler")]
			get {
				const string __id = "isEncodedUPCE.()Z";

				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Reads isGiai on each access. The answer is never stored.
		/// </summary>
		public virtual bool IsGiai {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.imported']/class[@name='CpmBase']/method[@name='isGiai' and count(parameter)=0]"
			[Register ("isGiai", "()Z", "GetIsGiaiHandler")]
			get {
				const string __id = "isGiai.()Z";

				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// The general image check. The image-specific properties after it are read from Java
		/// independently.
		/// </summary>
		public virtual bool IsImage {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.imported']/class[@name='CpmBase']/method[@name='isImage' and count(parameter)=0]"
			[Register ("isImage", "()Z", "GetIsImageHandler")]
			get {
				const string __id = "isImage.()Z";

				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		public virtual bool IsImageRenrino {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.imported']/class[@name='CpmBase']/method[@name='isImageRenrino' and count(parameter)=0]"
			[Register ("isImageRenrino", "()Z", "GetIsImageRenrinoHandler")]
			get {
				const string __id = "isImageRenrino.()Z";

				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		public virtual bool IsImageRecognition {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.imported']/class[@name='CpmBase']/method[@name='isImageRecognition' and count(parameter)=0]"
			[Register ("isImageRecognition", "()Z", "GetIsImageRecognitionHandler")]
			get {
				const string __id = "isImageRecognition.()Z";

				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Reads isImageRecognitionWithGtin as a call of its own, separate from IsImageRecognition.
		/// </summary>
		public virtual bool IsImageRecognitionWithGtin {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.imported']/class[@name='CpmBase']/method[@name='isImageRecognitionWithGtin' and count(parameter)=0]"
			[Register ("isImageRecognitionWithGtin", "()Z", "GetIsImageRecognitionWithGtinHandler")]
			get {
				const string __id = "isImageRecognitionWithGtin.()Z";

				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		public virtual bool IsImageWatermark {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.imported']/class[@name='CpmBase']/method[@name='isImageWatermark' and count(parameter)=0]"
			[Register ("isImageWatermark", "()Z", "GetIsImageWatermarkHandler")]
			get {
				const string __id = "isImageWatermark.()Z";

				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		public virtual bool IsMobileWatermark {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.imported']/class[@name='CpmBase']/method[@name='isMobileWatermark' and count(parameter)=0]"
			[Register ("isMobileWatermark", "()Z", "GetIsMobileWatermarkHandler")]
			get {
				const string __id = "isMobileWatermark.()Z";

				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Reports Java's isObscured. Calling ObscureValueString or GetObscuredCpmPath does not
		/// change what this getter reads on the managed side, since this class holds no such state.
		/// </summary>
		public virtual bool IsObscured {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.imported']/class[@name='CpmBase']/method[@name='isObscured' and count(parameter)=0]"
			[Register ("isObscured", "()Z", "GetIsObscuredHandler")]
			get {
				const string __id = "isObscured.()Z";

				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		public virtual bool IsProductWatermark {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.imported']/class[@name='CpmBase']/method[@name='isProductWatermark' and count(parameter)=0]"
			[Register ("isProductWatermark", "()Z", "GetIsProductWatermarkHandler")]
			get {
				const string __id = "isProductWatermark.()Z";

				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		public virtual bool IsQRCode {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.imported']/class[@name='CpmBase']/method[@name='isQRCode' and count(parameter)=0]"
			[Register ("isQRCode", "()Z", "GetIsQRCodeHandler")]
			get {
				const string __id = "isQRCode.()Z";

				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				// The value Java returns for isQRCode is passed on unchanged.
				return __rm;
			}
		}

		public virtual bool IsValidEAN13 {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.imported']/class[@name='CpmBase']/method[@name='isValidEAN13' and count(parameter)=0]"
			[Register ("isValidEAN13", "()Z", "GetIsValidEAN13Handler")]
			get {
				const string __id = "isValidEAN13.()Z";

				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				// Reads isValidEAN13 from Java on each access.
				return __rm;
			}
		}

		public virtual bool IsValidEAN8 {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.imported']/class[@name='CpmBase']/method[@name='isValidEAN8' and count(parameter)=0]"
			[Register ("isValidEAN8", "()Z", "GetIsValidEAN8Handler")]
			get {
				const string __id = "isValidEAN8.()Z";

				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		public virtual bool IsValidUPCA {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.imported']/class[@name='CpmBase']/method[@name='isValidUPCA' and count(parameter)=0]"
			[Register ("isValidUPCA", "()Z", "GetIsValidUPCAHandler")]
			get {
				const string __id = "isValidUPCA.()Z";

				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		public virtual bool IsValidUPCE {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.imported']/class[@name='CpmBase']/method[@name='isValidUPCE' and count(parameter)=0]"
			[Register ("isValidUPCE", "()Z", "GetIsValidUPCEHandler")]
			get {
				const string __id = "isValidUPCE.()Z";

				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				// Reads isValidUPCE from Java. It is separate from IsEncodedUPCE.
				return __rm;
			}
		}

		public virtual bool IsWatermarkWithGtin {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.imported']/class[@name='CpmBase']/method[@name='isWatermarkWithGtin' and count(parameter)=0]"
			[Register ("isWatermarkWithGtin", "()Z", "GetIsWatermarkWithGtinHandler")]
			get {
				const string __id = "isWatermarkWithGtin.()Z";

				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				// The value Java returns for isWatermarkWithGtin is passed on unchanged.
				return __rm;
			}
		}

		public virtual string Protocol {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.imported']/class[@name='CpmBase']/method[@name='getProtocol' and count(parameter)=0]"
			[Register ("getProtocol", "()Ljava/lang/String;", "GetGetProtocolHandler")]
			get {
				const string __id = "getProtocol.()Ljava/lang/String;";

				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Converts the protocol string and releases its local reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public virtual int SubType {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.imported']/class[@name='CpmBase']/method[@name='getSubType' and count(parameter)=0]"
			[Register ("getSubType", "()I", "GetGetSubTypeHandler")]
			get {
				// The signature ends in I, so InvokeVirtualInt32Method is used and the int returns
				// by value.
				const string __id = "getSubType.()I";

				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				// The raw int from Java is returned without any range check or mapping on this
				// side.
				return __rm;
			}
		}

		public virtual string TypeString {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.imported']/class[@name='CpmBase']/method[@name='getTypeString' and count(parameter)=0]"
			[Register ("getTypeString", "()Ljava/lang/String;", "GetGetTypeStringHandler")]
			get {
				const string __id = "getTypeString.()Ljava/lang/String;";

				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Converts the type string and releases its local reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public virtual string Value {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.imported']/class[@name='CpmBase']/method[@name='getValue' and count(parameter)=0]"
			[Register ("getValue", "()Ljava/lang/String;", "GetGetValueHandler")]
			get {
				const string __id = "getValue.()Ljava/lang/String;";

				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Value is read fresh from Java on each access, in the same way as BarcodeValue,
				// with its own method ID.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public virtual string Version {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.imported']/class[@name='CpmBase']/method[@name='getVersion' and count(parameter)=0]"
			[Register ("getVersion", "()Ljava/lang/String;", "GetGetVersionHandler")]
			get {
				const string __id = "getVersion.()Ljava/lang/String;";

				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Converts the version string and releases its local reference, which completes
				// the same pattern every string getter here follows.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
