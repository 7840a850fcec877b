/*
 * One-way MvvmCross target binding that shows an image from raw bytes in an ImageView. A null
 * value clears the image, and a non-empty byte array is decoded into a bitmap. Any other value
 * leaves the current image unchanged.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Platforms.Android.Binding.Target;
using Square.Picasso;
using System;
using Path = Android.Graphics.Path;

namespace Velrenia.MyScan.Shared.Droid.Bindings
{
    public class ImageViewImageBytesBinding : MvxAndroidTargetBinding
    {
        public ImageViewImageBytesBinding(ImageView imageView)
            : base(imageView)
        {
        }

        public override MvxBindingMode DefaultMode
        {
            get
            {
                return MvxBindingMode.OneWay;
            }
        }

        public override Type TargetType
        {
            get
            {
                return typeof(byte[]);
            }
        }

        public override void SetValue(object value)
        {
            if (value == null)
            {
                ((ImageView)Target).SetImageDrawable(null);
                return;
            }

            var bytes = value as byte[];
            // Empty arrays and non-array values fall through without touching the view. Bytes that
            // BitmapFactory cannot decode yield null, which clears the image.
            if (bytes != null && bytes.Length > 0)
            {
                var bitmap = BitmapFactory.DecodeByteArray(bytes, 0, bytes.Length);
                ((ImageView)Target).SetImageBitmap(bitmap);
            }
        }

        /// <summary>
        /// Treats the value as a URL string and loads it asynchronously with Picasso into a target
        /// that must be an AppCompatImageView.
        /// </summary>
        protected override void SetValueImpl(object target, object value)
        {
            if (value == null)
            {
                return;
            }

            var imageView = (AppCompatImageView)target;

            Picasso.With(AndroidGlobals.ApplicationContext)
                .Load(value as string)
                .Into(imageView);
        }
    }
}
