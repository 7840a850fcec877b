/*
 * Stand-in for the reader SDK's com.renrino.dis.DMSDetectorView: the view that shows the camera and reads
 * barcodes in it. Initialize gives it the symbologies to read (a BaseReader symbology mask) and the
 * listeners for results and errors; from Start to Stop the device (stubs/RenrinoCamera) hands it what the
 * camera reads, and it calls its listeners as the SDK's Java code does: through the native methods that
 * their bindings register (Android.Runtime.NativeMethods).
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Com.Renrino.Dms.Readers;
using Java.Interop;

namespace Com.Renrino.Dis
{
    [Register("com/renrino/dis/DMSDetectorView", DoNotGenerateAcw = true)]
    public class DMSDetectorView : FrameLayout
    {
        private static readonly List<DMSDetectorView> _started = new List<DMSDetectorView>();

        private IJavaObject _resultListener;
        private IJavaObject _errorListener;

        public DMSDetectorView(Context context) : base(context)
        {
        }

        public DMSDetectorView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>The views that are started, which see what the camera sees.</summary>
        internal static DMSDetectorView[] Started
        {
            get { lock (_started) return _started.ToArray(); }
        }

        internal int SymbologyMask { get; private set; }

        /// <summary>Reads images only, not audio too; the device has no microphone, so it reads images anyway.</summary>
        internal bool ImageOnly { get; private set; }

        public void Initialize(int symbologyMask, ReaderOptions options, IJavaObject resultListener, IJavaObject errorListener)
        {
            SymbologyMask = symbologyMask;
            _resultListener = resultListener;
            _errorListener = errorListener;
        }

        public void SetImageOnly(bool imageOnly)
        {
            ImageOnly = imageOnly;
        }

        /// <summary>Starts reading; a view that was not initialized does not start.</summary>
        public bool Start()
        {
            if (_resultListener == null)
                return false;
            lock (_started)
            {
                if (!_started.Contains(this))
                    _started.Add(this);
            }
            return true;
        }

        public void Stop()
        {
            lock (_started)
                _started.Remove(this);
        }

        public void Uninitialize()
        {
            Stop();
            Initialize(0, null, null, null);
        }

        internal void OnImageResult(Java.Lang.Object readerResult)
        {
            NativeMethods.CallFromJava(_resultListener, "onImageResult", "(Lcom/renrino/dms/readers/ReaderResult;)Ljava/util/List;", readerResult.Handle);
        }

        internal void OnError(DISError error, string description)
        {
            IntPtr nativeDescription = JNIEnv.NewString(description);
            try
            {
                NativeMethods.CallFromJava(_errorListener, "onError", "(Lcom/renrino/dis/DMSDetectorView$DISError;Ljava/lang/String;)V", error.Handle, nativeDescription);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeDescription);
            }
        }

        /// <summary>What went wrong in the view; a Java enum, so each constant is a stable object named after it.</summary>
        [Register("com/renrino/dis/DMSDetectorView$DISError", DoNotGenerateAcw = true)]
        public sealed class DISError : Java.Lang.Enum
        {
            private static readonly JniPeerMembers _members = new XAPeerMembers("com/renrino/dis/DMSDetectorView$DISError", typeof(DISError));

            internal DISError(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            /// <summary>The camera failed; the description says how.</summary>
            public static DISError ErrorCamera
            {
                get
                {
                    JniObjectReference value = _members.StaticFields.GetObjectValue("Error_Camera.Lcom/renrino/dis/DMSDetectorView$DISError;");
                    return GetObject<DISError>(value.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
        }
    }
}
