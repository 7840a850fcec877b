/*
 * Stand-in for the reader SDK's com.renrino.dms.readers.BaseCaptureReader: the base of the readers that run
 * the camera themselves (the binding's VideoCaptureReader derives from it).
 */
using System;
using Android.Runtime;

namespace Com.Renrino.Dms.Readers
{
    [Register("com/renrino/dms/readers/BaseCaptureReader", DoNotGenerateAcw = true)]
    public abstract class BaseCaptureReader : BaseReader
    {
        protected BaseCaptureReader(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
