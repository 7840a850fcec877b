/*
 * Wraps a Java payload object so managed code can read a decoded scan: the raw text, the symbology
 * it was read as, a string-to-string GS1 map, and values looked up by a representation key. Each
 * managed property or method goes through the static `_members` table. That table calls the Java
 * method by its `name.signature` string and turns the returned local reference into a managed
 * string, map or peer. The static `n_*` callbacks work in the other direction: when Java calls one
 * of these methods on a managed subclass, they find the managed peer and return its result as a
 * new local JNI handle. The `Get*Handler` methods build each callback delegate once and cache it.
 * Four nested sealed enum wrappers provide the keys accepted by GetRepresentation, and
 * IRepresentationInvoker wraps any other Java object that implements the Representation interface.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Renrino.Dms.Payload
{
	/// <summary>
	/// Managed peer of the Java Payload class. With DoNotGenerateAcw no Java callable wrapper is
	/// produced for this type, so the Java class itself must already be present in the app.
	/// </summary>
	[Register("com/renrino/dms/payload/Payload", DoNotGenerateAcw = true)]
	public class Payload : Java.Lang.Object
	{
		/// <summary>
		/// Cached callback delegates. Each one starts null and is created once by its matching
		/// Get*Handler method, after which every later lookup reuses the same delegate instance.
		/// </summary>
		private static Delegate cb_getAllRepresentations;
		private static Delegate cb_getGS1Data;
		private static Delegate cb_getPayloadString;
		private static Delegate cb_getSymbology;
		private static Delegate cb_getRepresentation_Lcom_velnevio_payload_Payload_Representation_;

		/// <summary>
		/// Handle of the Java class object resolved by `_members`, exposed to other wrappers in
		/// this assembly that need the raw class reference.
		/// </summary>
		internal static IntPtr class_ref
		{
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override JniPeerMembers JniPeerMembers
		{
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, this lets the JNI invocation layer tell whether the
		/// instance is exactly Payload or a managed subclass, and so how a virtual Java call should
		/// be dispatched.
		/// </summary>
		protected override IntPtr ThresholdClass
		{
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override Type ThresholdType
		{
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime when Java hands back an existing Payload reference. `transfer` says
		/// whether this wrapper takes ownership of that handle and must release it.
		/// </summary>
		protected Payload(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		/// <summary>
		/// Creates a new Java Payload from `p0` through the Java constructor with a single String
		/// parameter.
		/// </summary>
		[Register(".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe Payload(string p0) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java instance is already bound to this peer, so no second
			// Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			// The Java string is a local reference owned by this constructor. The finally block
			// deletes it whether construction succeeds or throws.
			IntPtr native_p0 = JNIEnv.NewString(p0);
			try
			{
				// One-slot argument buffer on the stack, matching the single String parameter in
				// the `(Ljava/lang/String;)V` signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue[1];
				__args[0] = new JniArgumentValue(native_p0);
				JniObjectReference __r = _members.InstanceMethods.StartCreateInstance("(Ljava/lang/String;)V", GetType(), __args);
				// SetHandle must run before FinishCreateInstance so the new Java object is already
				// tied to this peer when construction completes. TransferLocalRef makes the
				// wrapper take over the local reference.
				SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance("(Ljava/lang/String;)V", this, __args);
			}
			finally
			{
				JNIEnv.DeleteLocalRef(native_p0);
			}
		}

		/// <summary>
		/// Named as the connector in the Register attribute of the AllRepresentations getter. The
		/// runtime calls it to obtain the native callback it binds to the Java method when a
		/// managed subclass overrides the getter.
		/// </summary>
		private static Delegate GetGetAllRepresentationsHandler()
		{
			if (cb_getAllRepresentations == null)
				cb_getAllRepresentations = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_GetAllRepresentations));
			return cb_getAllRepresentations;
		}

		/// <summary>
		/// Runs when Java calls getAllRepresentations on an object backed by a managed subclass. It
		/// finds the existing peer without taking ownership of `native__this`, then returns the
		/// managed result as a new local Java map reference.
		/// </summary>
		private static IntPtr n_GetAllRepresentations(IntPtr jnienv, IntPtr native__this)
		{
			Payload __this = Java.Lang.Object.GetObject<Payload>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaDictionary<IRepresentation, Java.Lang.Object>.ToLocalJniHandle(__this.AllRepresentations);
		}

		public virtual unsafe IDictionary<IRepresentation, Java.Lang.Object> AllRepresentations
		{
			[Register("getAllRepresentations", "()Ljava/util/Map;", "GetGetAllRepresentationsHandler")]
			get
			{
				// Each access makes a fresh JNI call. TransferLocalRef hands the returned local
				// reference to the dictionary wrapper, which becomes responsible for releasing it.
				JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getAllRepresentations.()Ljava/util/Map;", this, null);
				return JavaDictionary<IRepresentation, Java.Lang.Object>.FromJniHandle(__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		private static Delegate GetGetGS1DataHandler()
		{
			if (cb_getGS1Data == null)
				cb_getGS1Data = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_GetGS1Data));
			return cb_getGS1Data;
		}

		/// <summary>
		/// Same callback pattern as n_GetAllRepresentations, returning the managed GS1Data map to
		/// Java as a local reference.
		/// </summary>
		private static IntPtr n_GetGS1Data(IntPtr jnienv, IntPtr native__this)
		{
			Payload __this = Java.Lang.Object.GetObject<Payload>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaDictionary<string, string>.ToLocalJniHandle(__this.GS1Data);
		}

		/// <summary>
		/// String-keyed map of GS1 values as returned by the Java getGS1Data method. It is read
		/// from Java again on every access.
		/// </summary>
		public virtual unsafe IDictionary<string, string> GS1Data
		{
			[Register("getGS1Data", "()Ljava/util/Map;", "GetGetGS1DataHandler")]
			get
			{
				JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getGS1Data.()Ljava/util/Map;", this, null);
				return JavaDictionary<string, string>.FromJniHandle(__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		private static Delegate GetGetPayloadStringHandler()
		{
			if (cb_getPayloadString == null)
				cb_getPayloadString = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_GetPayloadString));
			return cb_getPayloadString;
		}

		/// <summary>
		/// Converts the managed PayloadString of a subclass into a new Java string. The returned
		/// local reference belongs to the Java caller.
		/// </summary>
		private static IntPtr n_GetPayloadString(IntPtr jnienv, IntPtr native__this)
		{
			Payload __this = Java.Lang.Object.GetObject<Payload>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString(__this.PayloadString);
		}

		/// <summary>
		/// Raw decoded text of the scan, fetched from Java on every access. The local string
		/// reference is released during conversion because of TransferLocalRef.
		/// </summary>
		public virtual unsafe string PayloadString
		{
			[Register("getPayloadString", "()Ljava/lang/String;", "GetGetPayloadStringHandler")]
			get
			{
				JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getPayloadString.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		private static Delegate GetGetSymbologyHandler()
		{
			if (cb_getSymbology == null)
				cb_getSymbology = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_GetSymbology));
			return cb_getSymbology;
		}

		/// <summary>
		/// Hands the subclass's Symbology back to Java as a local reference to its underlying Java
		/// object.
		/// </summary>
		private static IntPtr n_GetSymbology(IntPtr jnienv, IntPtr native__this)
		{
			Payload __this = Java.Lang.Object.GetObject<Payload>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle(__this.Symbology);
		}

		/// <summary>
		/// Kind of code the payload was read from, returned by Java as a BaseReader$Symbology
		/// object and wrapped as ISymbology.
		/// </summary>
		public virtual unsafe Com.Renrino.Dms.Readers.BaseReader.ISymbology Symbology
		{
			[Register("getSymbology", "()Lcom/renrino/dms/readers/BaseReader$Symbology;", "GetGetSymbologyHandler")]
			get
			{
				JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getSymbology.()Lcom/renrino/dms/readers/BaseReader$Symbology;", this, null);
				return Java.Lang.Object.GetObject<Com.Renrino.Dms.Readers.BaseReader.ISymbology>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		private static Delegate GetGetRepresentation_Lcom_velnevio_payload_Payload_Representation_Handler()
		{
			if (cb_getRepresentation_Lcom_velnevio_payload_Payload_Representation_ == null)
				cb_getRepresentation_Lcom_velnevio_payload_Payload_Representation_ = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr, IntPtr>(n_GetRepresentation_Lcom_velnevio_payload_Payload_Representation_));
			return cb_getRepresentation_Lcom_velnevio_payload_Payload_Representation_;
		}

		/// <summary>
		/// Both the payload and the key arrive as handles the callback does not own, so both are
		/// looked up with DoNotTransfer before the managed override is called.
		/// </summary>
		private static IntPtr n_GetRepresentation_Lcom_velnevio_payload_Payload_Representation_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Payload __this = Java.Lang.Object.GetObject<Payload>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IRepresentation p0 = Java.Lang.Object.GetObject<IRepresentation>(native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle(__this.GetRepresentation(p0));
		}

		/// <summary>
		/// Looks up one typed view of the payload. `p0` may be any nested enum constant or another
		/// Representation object. The result is a plain Java.Lang.Object, so callers must cast it
		/// to the type the key stands for.
		/// </summary>
		[Register("getRepresentation", "(Lcom/renrino/dms/payload/Payload$Representation;)Ljava/lang/Object;", "GetGetRepresentation_Lcom_velnevio_payload_Payload_Representation_Handler")]
		public virtual unsafe Java.Lang.Object GetRepresentation(IRepresentation p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue[1];
			// A null key is sent to Java as a zero handle. Casting to Java.Lang.Object assumes the
			// key is a Java peer, which holds for the nested enums and IRepresentationInvoker.
			__args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
			JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod("getRepresentation.(Lcom/renrino/dms/payload/Payload$Representation;)Ljava/lang/Object;", this, __args);
			return Java.Lang.Object.GetObject<Java.Lang.Object>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Shared JNI member table for Payload. Every property, method and callback above resolves
		/// Java members through it by `name.signature` strings, which must match the Java class
		/// exactly or the lookup fails at run time.
		/// </summary>
		private static readonly JniPeerMembers _members = new XAPeerMembers("com/renrino/dms/payload/Payload", typeof(Payload));

		/// <summary>
		/// Managed view of a Java enum whose constants name representations of a payload, from code
		/// formats to product identifiers and free text. Each constant can be passed to
		/// GetRepresentation as a key.
		/// </summary>
		[Register("com/renrino/dms/payload/Payload$BasicRepresentation", DoNotGenerateAcw = true)]
		public sealed class BasicRepresentation : Java.Lang.Enum, IRepresentation
		{
			/// <summary>
			/// Reads the named static constant from Java on every call. `name` must be the Java
			/// constant name, which is joined with the enum's type signature to form the field key,
			/// so "EAN_13" becomes "EAN_13.L…Payload$BasicRepresentation;".
			/// </summary>
			private static BasicRepresentation GetStaticField(string name)
			{
				JniObjectReference __v = _members.StaticFields.GetObjectValue(name + ".Lcom/renrino/dms/payload/Payload$BasicRepresentation;");
				return Java.Lang.Object.GetObject<BasicRepresentation>(__v.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register("Audio_Renrino")]
			public static BasicRepresentation AudioRenrino
			{
				get { return GetStaticField("Audio_Renrino"); }
			}

			/// <summary>
			/// Managed property names differ from the registered Java names, as Code128 reads
			/// Code_128. Renaming a property is harmless, but the string passed to GetStaticField
			/// must stay the Java name.
			/// </summary>
			[Register("Code_128")]
			public static BasicRepresentation Code128
			{
				get { return GetStaticField("Code_128"); }
			}

			[Register("Code_39")]
			public static BasicRepresentation Code39
			{
				get { return GetStaticField("Code_39"); }
			}

			[Register("DataBar")]
			public static BasicRepresentation DataBar
			{
				get { return GetStaticField("DataBar"); }
			}

			[Register("Description")]
			public static BasicRepresentation Description
			{
				get { return GetStaticField("Description"); }
			}

			[Register("EAN_13")]
			public static BasicRepresentation Ean13
			{
				get { return GetStaticField("EAN_13"); }
			}

			[Register("EAN_8")]
			public static BasicRepresentation Ean8
			{
				get { return GetStaticField("EAN_8"); }
			}

			[Register("GIAI")]
			public static BasicRepresentation Giai
			{
				get { return GetStaticField("GIAI"); }
			}

			[Register("GS1_Formatted_List")]
			public static BasicRepresentation GS1FormattedList
			{
				get { return GetStaticField("GS1_Formatted_List"); }
			}

			[Register("GS1_List")]
			public static BasicRepresentation GS1List
			{
				get { return GetStaticField("GS1_List"); }
			}

			[Register("GTIN_14")]
			public static BasicRepresentation Gtin14
			{
				get { return GetStaticField("GTIN_14"); }
			}

			[Register("ITF")]
			public static BasicRepresentation Itf
			{
				get { return GetStaticField("ITF"); }
			}

			[Register("Image_Renrino")]
			public static BasicRepresentation ImageRenrino
			{
				get { return GetStaticField("Image_Renrino"); }
			}

			[Register("QRCode")]
			public static BasicRepresentation QRCode
			{
				get { return GetStaticField("QRCode"); }
			}

			[Register("SimpleProductID_ExtraData")]
			public static BasicRepresentation SimpleProductIDExtraData
			{
				get { return GetStaticField("SimpleProductID_ExtraData"); }
			}

			[Register("UPC_A")]
			public static BasicRepresentation UpcA
			{
				get { return GetStaticField("UPC_A"); }
			}

			[Register("UPC_E")]
			public static BasicRepresentation UpcE
			{
				get { return GetStaticField("UPC_E"); }
			}

			[Register("Unstructured_Data")]
			public static BasicRepresentation UnstructuredData
			{
				get { return GetStaticField("Unstructured_Data"); }
			}

			[Register("VariableMeasure")]
			public static BasicRepresentation VariableMeasure
			{
				get { return GetStaticField("VariableMeasure"); }
			}

			/// <summary>
			/// Reads and writes the Java enum's private int field directly through JNI, not through
			/// a Java accessor. `.I` is the JNI type signature for int.
			/// </summary>
			[Register("mId")]
			private int MId
			{
				get { return _members.InstanceFields.GetInt32Value("mId.I", this); }
				set { _members.InstanceFields.SetValue("mId.I", this, value); }
			}

			/// <summary>
			/// Direct accessor for the Java String field, keyed by the field name plus its JNI
			/// object signature.
			/// </summary>
			[Register("mName")]
			private string MName
			{
				get
				{
					JniObjectReference __v = _members.InstanceFields.GetObjectValue("mName.Ljava/lang/String;", this);
					return JNIEnv.GetString(__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
				set
				{
					// The temporary Java string is only needed for the store. SetValue stores the
					// reference in the Java field, and the finally block then deletes the local
					// reference even if the store throws.
					IntPtr native_value = JNIEnv.NewString(value);
					try
					{
						_members.InstanceFields.SetValue("mName.Ljava/lang/String;", this, new JniObjectReference(native_value, JniObjectReferenceType.Invalid));
					}
					finally
					{
						JNIEnv.DeleteLocalRef(native_value);
					}
				}
			}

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
			/// Only the runtime creates these wrappers, from handles returned by Java, which is why
			/// this constructor is internal.
			/// </summary>
			internal BasicRepresentation(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
			{
			}

			/// <summary>
			/// Calls the Java getId method of the Representation interface over JNI on every
			/// access.
			/// </summary>
			public unsafe int Id
			{
				[Register("getId", "()I", "")]
				get { return _members.InstanceMethods.InvokeAbstractInt32Method("getId.()I", this, null); }
			}

			/// <summary>
			/// Calls the Java getName method. The returned local string reference is released once
			/// it has been converted.
			/// </summary>
			public unsafe string Name
			{
				[Register("getName", "()Ljava/lang/String;", "")]
				get
				{
					JniObjectReference __rm = _members.InstanceMethods.InvokeAbstractObjectMethod("getName.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Returns the constant whose Java name equals `p0` exactly, so "EAN_13" works and
			/// "Ean13" does not. An unknown name makes Java's valueOf throw, and that reaches the
			/// caller as an exception.
			/// </summary>
			[Register("valueOf", "(Ljava/lang/String;)Lcom/renrino/dms/payload/Payload$BasicRepresentation;", "")]
			public static unsafe BasicRepresentation ValueOf(string p0)
			{
				IntPtr native_p0 = JNIEnv.NewString(p0);
				try
				{
					JniArgumentValue* __args = stackalloc JniArgumentValue[1];
					__args[0] = new JniArgumentValue(native_p0);
					JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Lcom/renrino/dms/payload/Payload$BasicRepresentation;", __args);
					return Java.Lang.Object.GetObject<BasicRepresentation>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
				finally
				{
					JNIEnv.DeleteLocalRef(native_p0);
				}
			}

			/// <summary>
			/// Returns all constants in Java declaration order as a managed array. The Java array
			/// reference is released once it has been converted.
			/// </summary>
			[Register("values", "()[Lcom/renrino/dms/payload/Payload$BasicRepresentation;", "")]
			public static unsafe BasicRepresentation[] Values()
			{
				JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod("values.()[Lcom/renrino/dms/payload/Payload$BasicRepresentation;", null);
				return (BasicRepresentation[])JNIEnv.GetArray(__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof(BasicRepresentation));
			}

			/// <summary>
			/// JNI member table for this enum. GetStaticField, the field accessors, Id, Name,
			/// ValueOf and Values all resolve through it.
			/// </summary>
			private static readonly JniPeerMembers _members = new XAPeerMembers("com/renrino/dms/payload/Payload$BasicRepresentation", typeof(BasicRepresentation));
		}

		/// <summary>
		/// Keys for the two parts of a GIAI asset identifier, the company prefix and the asset id,
		/// for use with GetRepresentation.
		/// </summary>
		[Register("com/renrino/dms/payload/Payload$GIAIFieldRepresentation", DoNotGenerateAcw = true)]
		public sealed class GIAIFieldRepresentation : Java.Lang.Enum, IRepresentation
		{
			private static GIAIFieldRepresentation GetStaticField(string name)
			{
				JniObjectReference __v = _members.StaticFields.GetObjectValue(name + ".Lcom/renrino/dms/payload/Payload$GIAIFieldRepresentation;");
				return Java.Lang.Object.GetObject<GIAIFieldRepresentation>(__v.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register("GIAI_AssetID")]
			public static GIAIFieldRepresentation GIAIAssetID
			{
				get { return GetStaticField("GIAI_AssetID"); }
			}

			[Register("GIAI_CompanyPrefix")]
			public static GIAIFieldRepresentation GIAICompanyPrefix
			{
				get { return GetStaticField("GIAI_CompanyPrefix"); }
			}

			/// <summary>
			/// Private Java fields of each constant, reached through the shared string helpers
			/// below. The encoded key pairs the field name with its JNI type.
			/// </summary>
			[Register("mBaseName")]
			private string MBaseName
			{
				get { return GetStringField("mBaseName.Ljava/lang/String;"); }
				set { SetStringField("mBaseName.Ljava/lang/String;", value); }
			}

			[Register("mField")]
			private string MField
			{
				get { return GetStringField("mField.Ljava/lang/String;"); }
				set { SetStringField("mField.Ljava/lang/String;", value); }
			}

			[Register("mId")]
			private int MId
			{
				get { return _members.InstanceFields.GetInt32Value("mId.I", this); }
				set { _members.InstanceFields.SetValue("mId.I", this, value); }
			}

			/// <summary>
			/// Reads a String instance field of this constant by its `name.signature` key and
			/// releases the returned local reference during conversion.
			/// </summary>
			private string GetStringField(string encodedMember)
			{
				JniObjectReference __v = _members.InstanceFields.GetObjectValue(encodedMember, this);
				return JNIEnv.GetString(__v.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Writes a String instance field. The temporary local string is deleted in finally,
			/// whether or not the store succeeds.
			/// </summary>
			private void SetStringField(string encodedMember, string value)
			{
				IntPtr native_value = JNIEnv.NewString(value);
				try
				{
					_members.InstanceFields.SetValue(encodedMember, this, new JniObjectReference(native_value, JniObjectReferenceType.Invalid));
				}
				finally
				{
					JNIEnv.DeleteLocalRef(native_value);
				}
			}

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
			/// Created only by the runtime from a Java handle. `transfer` decides whether the
			/// wrapper owns that handle.
			/// </summary>
			internal GIAIFieldRepresentation(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
			{
			}

			public unsafe int Id
			{
				[Register("getId", "()I", "")]
				get { return _members.InstanceMethods.InvokeAbstractInt32Method("getId.()I", this, null); }
			}

			public unsafe string Name
			{
				[Register("getName", "()Ljava/lang/String;", "")]
				get
				{
					JniObjectReference __rm = _members.InstanceMethods.InvokeAbstractObjectMethod("getName.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Same lookup as BasicRepresentation.ValueOf: the Java constant name must match
			/// exactly, for example "GIAI_AssetID".
			/// </summary>
			[Register("valueOf", "(Ljava/lang/String;)Lcom/renrino/dms/payload/Payload$GIAIFieldRepresentation;", "")]
			public static unsafe GIAIFieldRepresentation ValueOf(string p0)
			{
				IntPtr native_p0 = JNIEnv.NewString(p0);
				try
				{
					JniArgumentValue* __args = stackalloc JniArgumentValue[1];
					__args[0] = new JniArgumentValue(native_p0);
					JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Lcom/renrino/dms/payload/Payload$GIAIFieldRepresentation;", __args);
					return Java.Lang.Object.GetObject<GIAIFieldRepresentation>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
				finally
				{
					JNIEnv.DeleteLocalRef(native_p0);
				}
			}

			[Register("values", "()[Lcom/renrino/dms/payload/Payload$GIAIFieldRepresentation;", "")]
			public static unsafe GIAIFieldRepresentation[] Values()
			{
				JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod("values.()[Lcom/renrino/dms/payload/Payload$GIAIFieldRepresentation;", null);
				return (GIAIFieldRepresentation[])JNIEnv.GetArray(__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof(GIAIFieldRepresentation));
			}

			/// <summary>
			/// Member table keyed by this enum's JNI name. Every static and instance access of this
			/// class resolves through it.
			/// </summary>
			private static readonly JniPeerMembers _members = new XAPeerMembers("com/renrino/dms/payload/Payload$GIAIFieldRepresentation", typeof(GIAIFieldRepresentation));
		}

		/// <summary>
		/// Keys for single GS1 application-identifier fields: item count, price, sell-by date, and
		/// weight in kilograms or in pounds.
		/// </summary>
		[Register("com/renrino/dms/payload/Payload$GS1_AI_Representation", DoNotGenerateAcw = true)]
		public sealed class GS1_AI_Representation : Java.Lang.Enum, IRepresentation
		{
			private static GS1_AI_Representation GetStaticField(string name)
			{
				JniObjectReference __v = _members.StaticFields.GetObjectValue(name + ".Lcom/renrino/dms/payload/Payload$GS1_AI_Representation;");
				return Java.Lang.Object.GetObject<GS1_AI_Representation>(__v.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register("GS1_AI_ItemCount")]
			public static GS1_AI_Representation GS1AIItemCount
			{
				get { return GetStaticField("GS1_AI_ItemCount"); }
			}

			[Register("GS1_AI_Price")]
			public static GS1_AI_Representation GS1AIPrice
			{
				get { return GetStaticField("GS1_AI_Price"); }
			}

			[Register("GS1_AI_SellByDate")]
			public static GS1_AI_Representation GS1AISellByDate
			{
				get { return GetStaticField("GS1_AI_SellByDate"); }
			}

			[Register("GS1_AI_WeightKg")]
			public static GS1_AI_Representation GS1AIWeightKg
			{
				get { return GetStaticField("GS1_AI_WeightKg"); }
			}

			[Register("GS1_AI_WeightLb")]
			public static GS1_AI_Representation GS1AIWeightLb
			{
				get { return GetStaticField("GS1_AI_WeightLb"); }
			}

			/// <summary>
			/// Same private-field accessors as in GIAIFieldRepresentation, here resolved against
			/// this enum's Java class.
			/// </summary>
			[Register("mBaseName")]
			private string MBaseName
			{
				get { return GetStringField("mBaseName.Ljava/lang/String;"); }
				set { SetStringField("mBaseName.Ljava/lang/String;", value); }
			}

			[Register("mField")]
			private string MField
			{
				get { return GetStringField("mField.Ljava/lang/String;"); }
				set { SetStringField("mField.Ljava/lang/String;", value); }
			}

			[Register("mId")]
			private int MId
			{
				get { return _members.InstanceFields.GetInt32Value("mId.I", this); }
				set { _members.InstanceFields.SetValue("mId.I", this, value); }
			}

			private string GetStringField(string encodedMember)
			{
				JniObjectReference __v = _members.InstanceFields.GetObjectValue(encodedMember, this);
				return JNIEnv.GetString(__v.Handle, JniHandleOwnership.TransferLocalRef);
			}

			private void SetStringField(string encodedMember, string value)
			{
				IntPtr native_value = JNIEnv.NewString(value);
				try
				{
					_members.InstanceFields.SetValue(encodedMember, this, new JniObjectReference(native_value, JniObjectReferenceType.Invalid));
				}
				finally
				{
					JNIEnv.DeleteLocalRef(native_value);
				}
			}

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

			internal GS1_AI_Representation(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
			{
			}

			public unsafe int Id
			{
				[Register("getId", "()I", "")]
				get { return _members.InstanceMethods.InvokeAbstractInt32Method("getId.()I", this, null); }
			}

			public unsafe string Name
			{
				[Register("getName", "()Ljava/lang/String;", "")]
				get
				{
					JniObjectReference __rm = _members.InstanceMethods.InvokeAbstractObjectMethod("getName.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Converts a Java constant name such as "GS1_AI_Price" into its wrapper. Any other
			/// spelling fails in Java's valueOf.
			/// </summary>
			[Register("valueOf", "(Ljava/lang/String;)Lcom/renrino/dms/payload/Payload$GS1_AI_Representation;", "")]
			public static unsafe GS1_AI_Representation ValueOf(string p0)
			{
				IntPtr native_p0 = JNIEnv.NewString(p0);
				try
				{
					JniArgumentValue* __args = stackalloc JniArgumentValue[1];
					__args[0] = new JniArgumentValue(native_p0);
					JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Lcom/renrino/dms/payload/Payload$GS1_AI_Representation;", __args);
					return Java.Lang.Object.GetObject<GS1_AI_Representation>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
				finally
				{
					JNIEnv.DeleteLocalRef(native_p0);
				}
			}

			[Register("values", "()[Lcom/renrino/dms/payload/Payload$GS1_AI_Representation;", "")]
			public static unsafe GS1_AI_Representation[] Values()
			{
				JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod("values.()[Lcom/renrino/dms/payload/Payload$GS1_AI_Representation;", null);
				return (GS1_AI_Representation[])JNIEnv.GetArray(__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof(GS1_AI_Representation));
			}

			/// <summary>
			/// Member table for this enum. Its class name must match the Java nested class exactly,
			/// including the underscores.
			/// </summary>
			private static readonly JniPeerMembers _members = new XAPeerMembers("com/renrino/dms/payload/Payload$GS1_AI_Representation", typeof(GS1_AI_Representation));
		}

		/// <summary>
		/// Wraps a Java object that implements Payload$Representation but has no dedicated managed
		/// class, so it can still be used as IRepresentation. This is how keys from
		/// AllRepresentations outside the four enums arrive.
		/// </summary>
		[Register("com/renrino/dms/payload/Payload$Representation", DoNotGenerateAcw = true)]
		internal class IRepresentationInvoker : Java.Lang.Object, IRepresentation
		{
			/// <summary>
			/// Global reference to the wrapped object's own runtime class, used to look up getId
			/// and getName. It is created in the constructor and released in Dispose.
			/// </summary>
			private IntPtr class_ref;
			private static Delegate cb_getId;
			/// <summary>
			/// Method IDs cached per instance on first use. They start as IntPtr.Zero, which marks
			/// them as not yet looked up.
			/// </summary>
			private IntPtr id_getId;
			private static Delegate cb_getName;
			private IntPtr id_getName;

			private static IntPtr java_class_ref
			{
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override JniPeerMembers JniPeerMembers
			{
				get { return _members; }
			}

			/// <summary>
			/// Returns the concrete class of the wrapped object rather than the Representation
			/// interface class.
			/// </summary>
			protected override IntPtr ThresholdClass
			{
				get { return class_ref; }
			}

			protected override Type ThresholdType
			{
				get { return _members.ManagedPeerType; }
			}

			public static IRepresentation GetObject(IntPtr handle, JniHandleOwnership transfer)
			{
				return Java.Lang.Object.GetObject<IRepresentation>(handle, transfer);
			}

			/// <summary>
			/// Runs before the base constructor, so a handle of the wrong type is rejected before
			/// the wrapper takes it. The error message names both the actual Java class and the
			/// expected interface.
			/// </summary>
			private static IntPtr Validate(IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
					throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance(handle), "com.renrino.dms.payload.Payload.Representation"));
				return handle;
			}

			/// <summary>
			/// Deletes the global class reference once and then zeroes it, so a repeated Dispose
			/// skips the delete. After that the base class releases the object handle.
			/// </summary>
			protected override void Dispose(bool disposing)
			{
				if (class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef(class_ref);
				class_ref = IntPtr.Zero;
				base.Dispose(disposing);
			}

			/// <summary>
			/// The local class reference from GetObjectClass is turned into a global one, because
			/// local references stop being valid when the current native frame returns and this
			/// invoker keeps using the class across calls. The local reference is then deleted.
			/// </summary>
			public IRepresentationInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass(Handle);
				class_ref = JNIEnv.NewGlobalRef(local_ref);
				JNIEnv.DeleteLocalRef(local_ref);
			}

			private static Delegate GetGetIdHandler()
			{
				if (cb_getId == null)
					cb_getId = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, int>(n_GetId));
				return cb_getId;
			}

			/// <summary>
			/// Callback used when Java calls getId through the interface on an object implemented
			/// in managed code. It finds that implementation without taking ownership of
			/// `native__this` and returns its Id.
			/// </summary>
			private static int n_GetId(IntPtr jnienv, IntPtr native__this)
			{
				IRepresentation __this = Java.Lang.Object.GetObject<IRepresentation>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.Id;
			}

			public int Id
			{
				get
				{
					// The method ID is looked up on the concrete class the first time it is needed
					// and reused afterwards. It stays valid while the class is loaded, which the
					// global class reference keeps true.
					if (id_getId == IntPtr.Zero)
						id_getId = JNIEnv.GetMethodID(class_ref, "getId", "()I");
					return JNIEnv.CallIntMethod(Handle, id_getId);
				}
			}

			private static Delegate GetGetNameHandler()
			{
				if (cb_getName == null)
					cb_getName = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_GetName));
				return cb_getName;
			}

			/// <summary>
			/// Returns the managed implementation's Name to Java as a new local string reference
			/// owned by the Java caller.
			/// </summary>
			private static IntPtr n_GetName(IntPtr jnienv, IntPtr native__this)
			{
				IRepresentation __this = Java.Lang.Object.GetObject<IRepresentation>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.NewString(__this.Name);
			}

			public string Name
			{
				get
				{
					if (id_getName == IntPtr.Zero)
						id_getName = JNIEnv.GetMethodID(class_ref, "getName", "()Ljava/lang/String;");
					// CallObjectMethod returns a local reference that GetString takes over and
					// releases.
					return JNIEnv.GetString(JNIEnv.CallObjectMethod(Handle, id_getName), JniHandleOwnership.TransferLocalRef);
				}
			}

			private static readonly JniPeerMembers _members = new XAPeerMembers("com/renrino/dms/payload/Payload$Representation", typeof(IRepresentationInvoker));
		}

		/// <summary>
		/// Keys for the fields of an SGTIN-96 identifier and for its standard-format text, used
		/// with GetRepresentation.
		/// </summary>
		[Register("com/renrino/dms/payload/Payload$Sgtin96Representation", DoNotGenerateAcw = true)]
		public sealed class Sgtin96Representation : Java.Lang.Enum, IRepresentation
		{
			private static Sgtin96Representation GetStaticField(string name)
			{
				JniObjectReference __v = _members.StaticFields.GetObjectValue(name + ".Lcom/renrino/dms/payload/Payload$Sgtin96Representation;");
				return Java.Lang.Object.GetObject<Sgtin96Representation>(__v.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register("SGTIN96_CompanyPrefix")]
			public static Sgtin96Representation SGTIN96CompanyPrefix
			{
				get { return GetStaticField("SGTIN96_CompanyPrefix"); }
			}

			[Register("SGTIN96_Indicator")]
			public static Sgtin96Representation SGTIN96Indicator
			{
				get { return GetStaticField("SGTIN96_Indicator"); }
			}

			[Register("SGTIN96_ItemReference")]
			public static Sgtin96Representation SGTIN96ItemReference
			{
				get { return GetStaticField("SGTIN96_ItemReference"); }
			}

			[Register("SGTIN96_SerialNumber")]
			public static Sgtin96Representation SGTIN96SerialNumber
			{
				get { return GetStaticField("SGTIN96_SerialNumber"); }
			}

			[Register("SGTIN96_Std_Format")]
			public static Sgtin96Representation SGTIN96StdFormat
			{
				get { return GetStaticField("SGTIN96_Std_Format"); }
			}

			/// <summary>
			/// Registered as SGTIN_96_FilterValue, with an extra underscore compared with its
			/// siblings, so this exact string must be passed to GetStaticField.
			/// </summary>
			[Register("SGTIN_96_FilterValue")]
			public static Sgtin96Representation SGTIN96FilterValue
			{
				get { return GetStaticField("SGTIN_96_FilterValue"); }
			}

			[Register("mBaseName")]
			private string MBaseName
			{
				get { return GetStringField("mBaseName.Ljava/lang/String;"); }
				set { SetStringField("mBaseName.Ljava/lang/String;", value); }
			}

			[Register("mField")]
			private string MField
			{
				get { return GetStringField("mField.Ljava/lang/String;"); }
				set { SetStringField("mField.Ljava/lang/String;", value); }
			}

			[Register("mId")]
			private int MId
			{
				get { return _members.InstanceFields.GetInt32Value("mId.I", this); }
				set { _members.InstanceFields.SetValue("mId.I", this, value); }
			}

			private string GetStringField(string encodedMember)
			{
				JniObjectReference __v = _members.InstanceFields.GetObjectValue(encodedMember, this);
				return JNIEnv.GetString(__v.Handle, JniHandleOwnership.TransferLocalRef);
			}

			private void SetStringField(string encodedMember, string value)
			{
				IntPtr native_value = JNIEnv.NewString(value);
				try
				{
					_members.InstanceFields.SetValue(encodedMember, this, new JniObjectReference(native_value, JniObjectReferenceType.Invalid));
				}
				finally
				{
					JNIEnv.DeleteLocalRef(native_value);
				}
			}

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

			internal Sgtin96Representation(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
			{
			}

			public unsafe int Id
			{
				[Register("getId", "()I", "")]
				get { return _members.InstanceMethods.InvokeAbstractInt32Method("getId.()I", this, null); }
			}

			public unsafe string Name
			{
				[Register("getName", "()Ljava/lang/String;", "")]
				get
				{
					JniObjectReference __rm = _members.InstanceMethods.InvokeAbstractObjectMethod("getName.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Accepts only exact Java constant names, including the odd SGTIN_96_FilterValue
			/// spelling. Any other name fails in Java's valueOf.
			/// </summary>
			[Register("valueOf", "(Ljava/lang/String;)Lcom/renrino/dms/payload/Payload$Sgtin96Representation;", "")]
			public static unsafe Sgtin96Representation ValueOf(string p0)
			{
				IntPtr native_p0 = JNIEnv.NewString(p0);
				try
				{
					JniArgumentValue* __args = stackalloc JniArgumentValue[1];
					__args[0] = new JniArgumentValue(native_p0);
					JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Lcom/renrino/dms/payload/Payload$Sgtin96Representation;", __args);
					return Java.Lang.Object.GetObject<Sgtin96Representation>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
				finally
				{
					JNIEnv.DeleteLocalRef(native_p0);
				}
			}

			[Register("values", "()[Lcom/renrino/dms/payload/Payload$Sgtin96Representation;", "")]
			public static unsafe Sgtin96Representation[] Values()
			{
				JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod("values.()[Lcom/renrino/dms/payload/Payload$Sgtin96Representation;", null);
				return (Sgtin96Representation[])JNIEnv.GetArray(__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof(Sgtin96Representation));
			}

			/// <summary>
			/// Member table for this enum. Field and method keys in this class are resolved against
			/// it.
			/// </summary>
			private static readonly JniPeerMembers _members = new XAPeerMembers("com/renrino/dms/payload/Payload$Sgtin96Representation", typeof(Sgtin96Representation));
		}

		/// <summary>
		/// Common key type for GetRepresentation and AllRepresentations. The third Register
		/// argument names IRepresentationInvoker as the wrapper the runtime uses when Java returns
		/// a Representation with no more specific managed type.
		/// </summary>
		[Register("com/renrino/dms/payload/Payload$Representation", "", "Com.Renrino.Dms.Payload.Payload/IRepresentationInvoker")]
		public interface IRepresentation : IJavaObject
		{
			int Id
			{
				// The connector string points at a handler on IRepresentationInvoker. The runtime
				// uses it to bind getId when a managed class implements this interface for Java.
				[Register("getId", "()I", "GetGetIdHandler:Com.Renrino.Dms.Payload.Payload/IRepresentationInvoker, VelneVio")]
				get;
			}

			string Name
			{
				// Same connector arrangement as Id, binding getName to
				// IRepresentationInvoker.GetGetNameHandler.
				[Register("getName", "()Ljava/lang/String;", "GetGetNameHandler:Com.Renrino.Dms.Payload.Payload/IRepresentationInvoker, VelneVio")]
				get;
			}
		}
	}
}
