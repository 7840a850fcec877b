/*
 * Plays a video in a full-screen activity and closes on a touch, on completion or on a player
 * error. The constructor picks the data source: an existing local file, else a cached copy found
 * by file name, else a synchronous download that is stored in the cache first. OnCreate inflates
 * the layout and registers this class as the surface callback. When the surface exists,
 * SurfaceCreated attaches it and starts async preparation. OnPrepared then sizes the view to the
 * video's aspect ratio and starts playback, and ClosePlayer stops and frees the player.
 */
using System;
using Android.App;
using Android.Content;
using Android.Media;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Square.Picasso;
using Velrenia.Logging;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.Utils;
using Plugin.CurrentActivity;

namespace Velrenia.MyScan.Shared.Droid.Advertisements
{
    [Activity(Label = "")]
    public class VideoPlayerDialog : MediaPlayerDialog, ISurfaceHolderCallback, MediaPlayer.IOnPreparedListener
    {
        /// <summary>
        /// Created in the constructor and never replaced; it is released on a source failure there
        /// or in ClosePlayer.
        /// </summary>
        private readonly MediaPlayer _mediaPlayer;
        private SurfaceView _videoView;

        public VideoPlayerDialog(string mediaUri) : base(mediaUri)
        {
            _mediaPlayer = new MediaPlayer();
            _mediaPlayer.Completion += MediaPlayerCompletion;
            _mediaPlayer.Error += ErrorHandler;
            try
            {
                if (System.IO.File.Exists(MediaUri))
                {
                    _mediaPlayer.SetDataSource(MediaUri);
                }
                else
                {
                    string cachePath;

                    // The cache key is only the file name taken from the path, so two URIs that
                    // end in the same file name share one cache entry.
                    if (CacheManager.IsCached(CacheManager.GetFilenameFromPath(MediaUri), out cachePath))
                    {
                        _mediaPlayer.SetDataSource(cachePath);
                    }
                    else
                    {
                        // On a cache miss the whole video is downloaded here, blocking the caller
                        // until it finishes.
                        var mediaBytes = CacheManager.DownloadBytes(MediaUri);

                        cachePath = CacheManager.Instance.Add(CacheManager.GetFilenameFromPath(MediaUri), mediaBytes);
                        _mediaPlayer.SetDataSource(cachePath);
                    }
                }
            }
            catch (Exception e)
            {
                // The thrown exception carries only this message; the inner exception's details go
                // to the log alone.
                var message = "Could not get video from " + MediaUri;
                LogService.LogWriter("VideoPlayerDialog: " + message + ". Exception details:" + e, LogLevel.Error);
                _mediaPlayer.Release();
                throw new Exception(message);
            }
        }

        
        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.videoPlayerView);
            _videoView = FindViewById<SurfaceView>(Resource.Id.videoView);
            // Any touch on the video surface ends playback and closes the dialog.
            _videoView.Touch += VideoView_Touch;
            var holder = _videoView.Holder;
            holder.AddCallback(this);
        }

        private void ErrorHandler(object sender, MediaPlayer.ErrorEventArgs e)
        {
            Toast.MakeText(CrossCurrentActivity.Current.Activity, "Video player could not play media " + MediaUri, ToastLength.Long).Show();
            LogService.LogWriter("Video player failed for " + MediaUri + " (" + e.What.ToString() + ")");
            CloseDialog();
        }

        protected override void ClosePlayer()
        {
            if (_mediaPlayer.IsPlaying)
            {
                _mediaPlayer.Stop();
            }

            // Reset returns the player to its idle state before Release frees its native
            // resources.
            _mediaPlayer.Reset();
            _mediaPlayer.Release();
        }

        private void VideoView_Touch(object sender, View.TouchEventArgs e)
        {
            CloseDialog();
        }

        private void MediaPlayerCompletion(object sender, EventArgs e)
        {
            CloseDialog();
        }

        public void SurfaceCreated(ISurfaceHolder holder)
        {
            // The display can only be set once the surface exists, so preparation waits for this
            // callback rather than running in OnCreate.
            _mediaPlayer.SetDisplay(holder);
            _mediaPlayer.PrepareAsync();
            _mediaPlayer.SetOnPreparedListener(this);
        }

        public void SurfaceChanged(ISurfaceHolder holder, Android.Graphics.Format format, int width, int height)
        {
        }

        public void SurfaceDestroyed(ISurfaceHolder holder)
        {
        }

        public void OnPrepared(MediaPlayer player)
        {
            var videoWidth = player.VideoWidth;
            var videoHeight = player.VideoHeight;
            float videoProportion = videoWidth / (float)videoHeight;

            var wm = Context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>();
            var metrics = new Android.Util.DisplayMetrics();
            wm.DefaultDisplay.GetMetrics(metrics);
            int screenWidth = metrics.WidthPixels;
            int screenHeight = metrics.HeightPixels;
            float screenProportion = screenWidth / (float)screenHeight;

            ViewGroup.LayoutParams lp = _videoView.LayoutParameters;

            // Fit inside the screen and keep the aspect ratio. For example, a 1920x1080 video
            // (about 1.78) on a 1080x1920 screen (0.5625) is wider, so the view becomes 1080 wide
            // and 1080 / 1.78, about 607, high.
            if (videoProportion > screenProportion)
            {
                lp.Width = screenWidth;
                lp.Height = (int)((float)screenWidth / videoProportion);
            }
            else
            {
                lp.Width = (int)(videoProportion * (float)screenHeight);
                lp.Height = screenHeight;
            }

            _videoView.LayoutParameters = lp;
            player.Start();
        }
    }
}
