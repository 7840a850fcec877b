/*
 * Wraps the Java content provider so .NET code can create it and call it as an Android
 * ContentProvider. Every override forwards to the Java method of the same name: Java object
 * arguments go by handle, strings and string arrays are first copied into new JNI local references
 * that finally blocks release, and results are wrapped as managed peers or strings. The class is
 * sealed and its Register attributes name no connector, so Java never calls back into managed code
 * here; unlike ReaderResultAggregator it has no n_ callbacks.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renrino.Dms.Internal
{
    /// <summary>
    /// No Java wrapper is emitted, so Android and these calls reach the Java class of this name
    /// from the bound library.
    /// </summary>
    [Register("com/renrino/dms/internal/SdkInitProvider", DoNotGenerateAcw = true)]
    public sealed class SdkInitProvider : Android.Content.ContentProvider
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/renrino/dms/internal/SdkInitProvider", typeof(SdkInitProvider));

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
        /// Wraps an existing Java provider; transfer decides whether the peer takes over
        /// javaReference.
        /// </summary>
        internal SdkInitProvider(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public unsafe SdkInitProvider() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Skips creating a Java object when the handle was already set, as for
            // ReaderResultAggregator.
            if (Handle != IntPtr.Zero)
                return;

            JniObjectReference instance = _members.InstanceMethods.StartCreateInstance("()V", base.GetType(), null);
            SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        /// <summary>
        /// Static call on the Java class with no instance needed; the returned Context local
        /// reference is handed to GetObject, which takes ownership.
        /// </summary>
        [Register("a", "()Landroid/content/Context;", "")]
        public static unsafe Android.Content.Context A()
        {
            return GetObject<Android.Content.Context>(_members.StaticMethods.InvokeObjectMethod("a.()Landroid/content/Context;", null).Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("delete", "(Landroid/net/Uri;Ljava/lang/String;[Ljava/lang/String;)I", "")]
        public override unsafe int Delete(Android.Net.Uri p0, string p1, string[] p2)
        {
            // Local Java copies of the selection and its arguments, made before try so the finally
            // block can release them once the call returns or throws.
            IntPtr nativeSelection = JNIEnv.NewString(p1);
            IntPtr nativeSelectionArgs = JNIEnv.NewArray(p2);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[3];
                args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                args[1] = new JniArgumentValue(nativeSelection);
                args[2] = new JniArgumentValue(nativeSelectionArgs);
                // InvokeAbstract dispatches through Java's virtual table, which reaches the Java
                // implementation since a sealed class has no managed override.
                return _members.InstanceMethods.InvokeAbstractInt32Method("delete.(Landroid/net/Uri;Ljava/lang/String;[Ljava/lang/String;)I", this, args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeSelection);
                // Only a non-null p2 was turned into a Java array; CopyArray writes the Java
                // array's elements back into p2 before its local reference is freed.
                if (p2 != null)
                {
                    JNIEnv.CopyArray(nativeSelectionArgs, p2);
                    JNIEnv.DeleteLocalRef(nativeSelectionArgs);
                }
            }
        }

        [Register("getType", "(Landroid/net/Uri;)Ljava/lang/String;", "")]
        public override unsafe string GetType(Android.Net.Uri p0)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
            // GetString builds a managed string from the returned java.lang.String and, with
            // TransferLocalRef, releases its local reference.
            return JNIEnv.GetString(_members.InstanceMethods.InvokeAbstractObjectMethod("getType.(Landroid/net/Uri;)Ljava/lang/String;", this, args).Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("insert", "(Landroid/net/Uri;Landroid/content/ContentValues;)Landroid/net/Uri;", "")]
        public override unsafe Android.Net.Uri Insert(Android.Net.Uri p0, Android.Content.ContentValues p1)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[2];
            args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
            args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : p1.Handle);
            return GetObject<Android.Net.Uri>(_members.InstanceMethods.InvokeAbstractObjectMethod("insert.(Landroid/net/Uri;Landroid/content/ContentValues;)Landroid/net/Uri;", this, args).Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("onCreate", "()Z", "")]
        public override unsafe bool OnCreate()
        {
            // Android calls onCreate on the Java object itself; this override lets .NET code
            // invoke it directly, returning Java's boolean unchanged.
            return _members.InstanceMethods.InvokeAbstractBooleanMethod("onCreate.()Z", this, null);
        }

        [Register("query", "(Landroid/net/Uri;[Ljava/lang/String;Ljava/lang/String;[Ljava/lang/String;Ljava/lang/String;)Landroid/database/Cursor;", "")]
        public override unsafe Android.Database.ICursor Query(Android.Net.Uri p0, string[] p1, string p2, string[] p3, string p4)
        {
            // Four local references for the projection, selection, selection arguments and sort
            // order, all released in the finally block.
            IntPtr nativeProjection = JNIEnv.NewArray(p1);
            IntPtr nativeSelection = JNIEnv.NewString(p2);
            IntPtr nativeSelectionArgs = JNIEnv.NewArray(p3);
            IntPtr nativeSortOrder = JNIEnv.NewString(p4);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[5];
                args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                args[1] = new JniArgumentValue(nativeProjection);
                args[2] = new JniArgumentValue(nativeSelection);
                args[3] = new JniArgumentValue(nativeSelectionArgs);
                args[4] = new JniArgumentValue(nativeSortOrder);
                JniObjectReference result = _members.InstanceMethods.InvokeAbstractObjectMethod("query.(Landroid/net/Uri;[Ljava/lang/String;Ljava/lang/String;[Ljava/lang/String;Ljava/lang/String;)Landroid/database/Cursor;", this, args);
                // The Cursor reference is wrapped as an ICursor peer; TransferLocalRef gives it
                // ownership of the local reference.
                return GetObject<Android.Database.ICursor>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Arrays are copied back and freed only when the caller passed one; the two
                // strings are freed unconditionally.
                if (p1 != null)
                {
                    JNIEnv.CopyArray(nativeProjection, p1);
                    JNIEnv.DeleteLocalRef(nativeProjection);
                }
                JNIEnv.DeleteLocalRef(nativeSelection);
                if (p3 != null)
                {
                    JNIEnv.CopyArray(nativeSelectionArgs, p3);
                    JNIEnv.DeleteLocalRef(nativeSelectionArgs);
                }
                JNIEnv.DeleteLocalRef(nativeSortOrder);
            }
        }

        [Register("update", "(Landroid/net/Uri;Landroid/content/ContentValues;Ljava/lang/String;[Ljava/lang/String;)I", "")]
        public override unsafe int Update(Android.Net.Uri p0, Android.Content.ContentValues p1, string p2, string[] p3)
        {
            // Same pattern as Delete: ContentValues passes by handle, while the selection and its
            // array become local references freed, with the array copied back into p3, in the
            // finally block.
            IntPtr nativeSelection = JNIEnv.NewString(p2);
            IntPtr nativeSelectionArgs = JNIEnv.NewArray(p3);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[4];
                args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : p1.Handle);
                args[2] = new JniArgumentValue(nativeSelection);
                args[3] = new JniArgumentValue(nativeSelectionArgs);
                return _members.InstanceMethods.InvokeAbstractInt32Method("update.(Landroid/net/Uri;Landroid/content/ContentValues;Ljava/lang/String;[Ljava/lang/String;)I", this, args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeSelection);
                if (p3 != null)
                {
                    JNIEnv.CopyArray(nativeSelectionArgs, p3);
                    JNIEnv.DeleteLocalRef(nativeSelectionArgs);
                }
            }
        }
    }
}
