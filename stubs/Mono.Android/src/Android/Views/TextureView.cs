/*
 * Stand-in for Mono.Android's Android.Views.TextureView: a view that shows a stream of images, such as a
 * camera preview, and its listener for the surface it draws on (001 passes the listener only).
 */
using System;
using Android.Runtime;

namespace Android.Views
{
    [Register("android/view/TextureView", DoNotGenerateAcw = true)]
    public class TextureView : View
    {
        protected TextureView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register("android/view/TextureView$SurfaceTextureListener")]
        public interface ISurfaceTextureListener : IJavaObject
        {
        }
    }
}
