/*
 * Shows one image advertisement in a dialog that closes on touch or when the base class's
 * 20-second timer runs out. The bitmap is loaded in the constructor, before the dialog is shown. A
 * load failure is logged and rethrown as a Java exception that carries only the message.
 */
using System;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Velrenia.MyScan.Core.Logging;
using Velrenia.MyScan.Shared.Droid.Utils;
using Velrenia.MyScan.Shared.Utils;
using Xamarin.Essentials;

namespace Velrenia.MyScan.Shared.Droid.Advertisements
{
    [Activity(Label = "")]
    public class ImageViewerDialog : MediaPlayerDialog
    {
        private ImageView _imageView;
        private readonly Bitmap _imageBitmapFromUrl;

        public ImageViewerDialog(string mediaUri) : base(mediaUri)
        {
            try
            {
                _imageBitmapFromUrl = DroidImageHelper.GetBitmapFromUri(mediaUri);
            }
            catch (Java.Lang.Exception ex)
            {
                var exMessage = "Could not get image from " + MediaUri;
                LogService.LogWriter("ImageViewerDialog: " + exMessage + ". Exception details:" + ex, Velrenia.Logging.LogLevel.ERROR);

                throw new Java.Lang.Exception(exMessage);
            }
        }

        protected override void OnCreate(Bundle bundle)
        {
            // The base OnCreate removes the title and starts the close timer before this content
            // is set.
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.imageViewerView);

            _imageView = FindViewById<ImageView>(Resource.Id.imageViewContainer);
            _imageView.SetImageBitmap(_imageBitmapFromUrl);
            _imageView.Touch += ImageView_Touch;
        }

        /// <summary>
        /// Called from the base OnStop, so the image view is disposed once the dialog stops.
        /// </summary>
        protected override void ClosePlayer()
        {
            _imageView.Dispose();
        }

        private void ImageView_Touch(object sender, View.TouchEventArgs e)
        {
            CloseDialog();
        }
    }
}
