/*
 * Stand-in for the reader SDK's com.renrino.dms.readers.BaseReader: the base of the SDK's readers, the
 * symbologies they read and the mask of symbologies that a reader is to look for. The image symbologies are
 * Java enum constants, so each is one stable object of the host, named after its constant; the mask has one
 * bit a symbology, in the order of the constants below.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Renrino.Dms.Readers
{
    [Register("com/renrino/dms/readers/BaseReader", DoNotGenerateAcw = true)]
    public abstract class BaseReader : Java.Lang.Object
    {
        protected BaseReader(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public static int BuildSymbologyMask(ISymbology[] symbologies)
        {
            int mask = 0;
            foreach (ISymbology symbology in symbologies)
                mask |= ((ImageSymbology)symbology).Bit;
            return mask;
        }

        [Register("com/renrino/dms/readers/BaseReader$Symbology")]
        public interface ISymbology : IJavaObject
        {
        }

        [Register("com/renrino/dms/readers/BaseReader$ImageSymbology", DoNotGenerateAcw = true)]
        public sealed class ImageSymbology : Java.Lang.Enum, ISymbology
        {
            private static readonly JniPeerMembers _members = new XAPeerMembers("com/renrino/dms/readers/BaseReader$ImageSymbology", typeof(ImageSymbology));

            private static readonly string[] Constants =
            {
                "Image_Renrino", "Image_1D_UPCA", "Image_1D_UPCE", "Image_1D_EAN13", "Image_1D_EAN8", "Image_1D_Code39",
                "Image_1D_Code128", "Image_1D_DataBar", "Image_1D_DataBar_Expanded", "Image_QRCode",
                "Image_1D_ITF_GTIN14", "Image_1D_ITF_Variable"
            };

            internal ImageSymbology(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            public static ImageSymbology ImageRenrino => Get("Image_Renrino");
            public static ImageSymbology Image1DUPCA => Get("Image_1D_UPCA");
            public static ImageSymbology Image1DUPCE => Get("Image_1D_UPCE");
            public static ImageSymbology Image1DEAN13 => Get("Image_1D_EAN13");
            public static ImageSymbology Image1DEAN8 => Get("Image_1D_EAN8");
            public static ImageSymbology Image1DCode39 => Get("Image_1D_Code39");
            public static ImageSymbology Image1DCode128 => Get("Image_1D_Code128");
            public static ImageSymbology Image1DDataBar => Get("Image_1D_DataBar");
            public static ImageSymbology Image1DDataBarExpanded => Get("Image_1D_DataBar_Expanded");
            public static ImageSymbology ImageQRCode => Get("Image_QRCode");
            public static ImageSymbology Image1DITFGTIN14 => Get("Image_1D_ITF_GTIN14");
            public static ImageSymbology Image1DITFVariable => Get("Image_1D_ITF_Variable");

            internal int Bit
            {
                get { return 1 << Array.IndexOf(Constants, ToString()); }
            }

            private static ImageSymbology Get(string name)
            {
                JniObjectReference value = _members.StaticFields.GetObjectValue(name + ".Lcom/renrino/dms/readers/BaseReader$ImageSymbology;");
                return GetObject<ImageSymbology>(value.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("com/renrino/dms/readers/BaseReader$ReaderError", DoNotGenerateAcw = true)]
        public sealed class ReaderError : Java.Lang.Enum
        {
            internal ReaderError(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }
        }

        [Register("com/renrino/dms/readers/BaseReader$ResultType", DoNotGenerateAcw = true)]
        public sealed class ResultType : Java.Lang.Enum
        {
            internal ResultType(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }
        }

        [Register("com/renrino/dms/readers/BaseReader$ImageDetectionType", DoNotGenerateAcw = true)]
        public sealed class ImageDetectionType : Java.Lang.Enum
        {
            internal ImageDetectionType(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }
        }
    }
}
