/*
 * One-way MvvmCross target binding that loads an image URL into an ImageView with Picasso, which
 * fetches the image asynchronously and sets it when ready.
 */
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Platforms.Android.Binding.Target;
using Square.Picasso;
using System;

namespace Velrenia.MyScan.Shared.Droid.Bindings
{
    public class ImageViewImageUrlBinding : MvxAndroidTargetBinding
    {
        public ImageViewImageUrlBinding(ImageView imageView)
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
                return typeof(string);
            }
        }

        public override void SetValue(object value)
        {
            // A null URL is ignored, so the view keeps whatever image it showed before.
            if (value == null)
            {
                return;
            }

            var imageView = (ImageView)Target;

            // use Square Picasso for image loading
            Picasso.With(AndroidGlobals.ApplicationContext)
                .Load(value as string)
                .Into(imageView);
        }

        protected override void SetValueImpl(object target, object value)
        {
            if (value == null)
            {
                return;
            }

            // Same loading as SetValue, but applied to the target passed in rather than the bound
            // one.
            var imageView = (ImageView)target;

            Picasso.With(AndroidGlobals.ApplicationContext)
                .Load(value as string)
                .Into(imageView);
        }
    }
}
