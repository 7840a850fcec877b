/*
 * Shows one video in a dialog, repeating it endlessly and scaling it to fit the screen while
 * keeping its aspect ratio. The constructor resolves the data source the same way as the audio
 * player, but it logs failures instead of throwing. Playback starts only once the surface exists:
 * SurfaceCreated attaches the display and prepares the player, and OnPrepared sizes the view and
 * starts it. The dialog cannot be cancelled and has no timer, so closing it is left to outside
 * code. ScreenClickedEvent reports touches and ClosePlayer stops the player.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Velrenia.MyScan.Shared.Droid.Utils;
using Velrenia.MyScan.Shared.Services;
using System;
using Velrenia.MyScan.Shared.Utils;
using MvvmCross;
using Plugin.CurrentActivity;

namespace Velrenia.MyScan.Shared.Droid.Advertisements
{
    [Activity(Label = "")]
    public class EndlessVideoPlayerDialog : Dialog, ISurfaceHolderCallback, MediaPlayer.IOnPreparedListener
    {
        private readonly MediaPlayer _mediaPlayer;
        private SurfaceView _videoView;
        /// <summary>
        /// Set only when a source was assigned without error. When it is false, SurfaceCreated
        /// skips preparing and the surface stays empty.
        /// </summary>
        private bool _hasDataSource;

        public string MediaUri { get; set; }
        public ILogService LogService { get; }

        public EndlessVideoPlayerDialog(string mediaUri)
            : base(CrossCurrentActivity.Current.Activity)
        {
            MediaUri = mediaUri ?? throw new ArgumentNullException(nameof(mediaUri));
            LogService = Mvx.IoCProvider.Resolve<ILogService>();

            _mediaPlayer = new MediaPlayer();
            // Looping restarts the video at its end, so playback never finishes by itself.
            _mediaPlayer.Looping = true;
            _mediaPlayer.Error += ErrorHandler;

            try
            {
                //Try to just play the file.
                if (System.IO.File.Exists(MediaUri))
                {
                    _mediaPlayer.SetDataSource(MediaUri);
                }
                else
                {
                    if (CacheManager.IsCached(CacheManager.GetFilenameFromPath(MediaUri), out var cacheFilePath))
                    {
                        _mediaPlayer.SetDataSource(cacheFilePath);
                    }
                    else
                    {
                        var imageBytes = CacheManager.DownloadBytes(MediaUri);
                        var cacheMediaUri = CacheManager.Instance.Add(CacheManager.GetFilenameFromPath(MediaUri), imageBytes);
                        _mediaPlayer.SetDataSource(cacheMediaUri);
                    }
                }
                // Reached only if one of the SetDataSource calls above returned without throwing.
                _hasDataSource = true;
            }
            catch (Exception ex)
            {
                var exMessage = "Could not get video from " + MediaUri;
                LogService.LogWriter("VideoPlayerDialog: " + exMessage + ". Exception details:" + ex, Velrenia.Logging.LogLevel.ERROR);
            }
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.videoPlayerView);

            _videoView = FindViewById<SurfaceView>(Resource.Id.videoView);
            _videoView.Touch += delegate
            {
                ScreenClickedEvent?.Invoke(this, EventArgs.Empty);
            };

            SetCanceledOnTouchOutside(false);
            // With cancelling disabled, back presses and touches outside the dialog do not close
            // it.
            SetCancelable(false);
            var videoHolder = _videoView.Holder;
            // This callback drives playback through SurfaceCreated, since SetDisplay needs a live
            // surface holder.
            videoHolder.AddCallback(this);
        }

        /// <summary>
        /// Raised for every touch event on the video surface, including moves and releases, not
        /// only taps.
        /// </summary>
        public System.EventHandler ScreenClickedEvent;

        public void ClosePlayer()
        {
            // After Release the player cannot be used again, so this is the last call on it.
            _mediaPlayer.Stop();
            _mediaPlayer.Release();
        }

        /// <summary>
        /// Only reports the failure, through a toast and the log, with the error code from e.What.
        /// </summary>
        private void ErrorHandler(object sender, MediaPlayer.ErrorEventArgs e)
        {
            Toast.MakeText(CrossCurrentActivity.Current.Activity, "Video player could not play media " + MediaUri, ToastLength.Long).Show();
            LogService.LogWriter("Video player failed for " + MediaUri + " (" + e.What.ToString() + ")");
        }

        public void SurfaceCreated(ISurfaceHolder holder)
        {
            _mediaPlayer.SetDisplay(holder);
            if (!_hasDataSource)
            {
                return;
            }
            _mediaPlayer.PrepareAsync();
            _mediaPlayer.SetOnPreparedListener(this);
        }

        public void SurfaceChanged(ISurfaceHolder holder, [GeneratedEnum] Format format, int width, int height)
        {
        }

        public void SurfaceDestroyed(ISurfaceHolder holder)
        {
        }

        public void OnPrepared(MediaPlayer player)
        {
            // Adjust the size of the video so it fits on the screen
            int videoWidth = player.VideoWidth;
            int videoHeight = player.VideoHeight;
            float videoProportion = (float) videoWidth / (float) videoHeight;

            IWindowManager wm = (IWindowManager) this.Context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>();
            DisplayMetrics metrics = new DisplayMetrics();
            wm.DefaultDisplay.GetMetrics(metrics);
            int screenWidth = metrics.WidthPixels;
            int screenHeight = metrics.HeightPixels;
            float screenProportion = (float) screenWidth / (float) screenHeight;

            ViewGroup.LayoutParams lp = _videoView.LayoutParameters;

            // A video proportionally wider than the screen is fitted to full width; otherwise it
            // is fitted to full height. For example, a 1920x1080 video (1.78) on a 1080x1920
            // screen (0.5625) gets 1080x607, and a 720x1280 video (0.5625) on a 1920x1080 screen
            // gets 607x1080.
            if (videoProportion > screenProportion)
            {
                lp.Width = screenWidth;
                lp.Height = (int) (screenWidth / videoProportion);
            }
            else
            {
                lp.Width = (int) (videoProportion * screenHeight);
                lp.Height = screenHeight;
            }

            _videoView.LayoutParameters = lp;

            // Playback starts only after the view has been given its fitted size.
            player.Start();
        }
    }
}
