/*
 * Stand-in for Mono.Android's Android.Widget.ImageView and ImageButton: views that show an image (a bitmap,
 * a drawable resource such as android:src, or nothing). What they show is described for the host.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    [Register("android/widget/ImageView", DoNotGenerateAcw = true)]
    public class ImageView : View
    {
        private string _image;

        public ImageView(Context context) : base(context)
        {
        }

        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            string source = attrs?.GetAttributeValue(AndroidNs, "src");
            _image = source?.Substring(source.IndexOf('/') + 1);
        }

        public Bitmap Bitmap { get; private set; }

        public void SetImageBitmap(Bitmap bitmap)
        {
            Bitmap = bitmap;
            _image = bitmap == null ? null : "image " + bitmap.Width + "x" + bitmap.Height;
        }

        public void SetImageResource(int resId)
        {
            Bitmap = null;
            _image = ResourceTable.Find(resId)?.Name;
        }

        public void SetImageDrawable(Drawable drawable)
        {
            Bitmap = null;
            _image = drawable?.ToString();
        }

        public void SetAdjustViewBounds(bool adjustViewBounds)
        {
        }

        public void SetScaleType(ScaleType scaleType)
        {
        }

        internal override string DescribeContent()
        {
            return _image == null ? string.Empty : "[" + _image + "]";
        }

        [Register("android/widget/ImageView$ScaleType", DoNotGenerateAcw = true)]
        public sealed class ScaleType : Java.Lang.Object
        {
            private ScaleType()
            {
            }

            public static ScaleType CenterCrop { get; } = new ScaleType();
        }
    }

    [Register("android/widget/ImageButton", DoNotGenerateAcw = true)]
    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context)
        {
        }

        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
