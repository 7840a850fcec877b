/*
 * Stand-in for Mono.Android's Android.Views.SurfaceView and ISurfaceHolder: a view with a surface to draw
 * video on. The surface exists once the view's holder has a callback, which hears of it at once.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    [Register("android/view/SurfaceView", DoNotGenerateAcw = true)]
    public class SurfaceView : View
    {
        public SurfaceView(Context context) : base(context)
        {
            Holder = new SurfaceHolder();
        }

        public SurfaceView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Holder = new SurfaceHolder();
        }

        public ISurfaceHolder Holder { get; }

        private sealed class SurfaceHolder : Java.Lang.Object, ISurfaceHolder
        {
            public void AddCallback(ISurfaceHolderCallback callback)
            {
                OS.Looper.MainLooper.Post(() => callback.SurfaceCreated(this));
            }
        }
    }

    [Register("android/view/SurfaceHolder", DoNotGenerateAcw = true)]
    public interface ISurfaceHolder : IJavaObject
    {
        void AddCallback(ISurfaceHolderCallback callback);
    }

    [Register("android/view/SurfaceHolder$Callback", DoNotGenerateAcw = true)]
    public interface ISurfaceHolderCallback : IJavaObject
    {
        void SurfaceCreated(ISurfaceHolder holder);

        void SurfaceChanged(ISurfaceHolder holder, [GeneratedEnum] Graphics.Format format, int width, int height);

        void SurfaceDestroyed(ISurfaceHolder holder);
    }
}
