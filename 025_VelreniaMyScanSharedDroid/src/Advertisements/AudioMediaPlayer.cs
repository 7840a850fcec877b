/*
 * Plays one audio advertisement without any UI and reports its end to a dismiss listener. The
 * constructor picks a data source and throws if it cannot. PlayMedia prepares the player
 * asynchronously and starts a 20-second timer. Whichever comes first, natural completion or the
 * timer, tears the player down and notifies the listener on the main thread.
 */
using System;
using System.IO;
using System.Timers;
using Android.Content;
using Android.Media;
using Velrenia.MyScan.Core.Logging;
using Velrenia.MyScan.Shared.Utils;

namespace Velrenia.MyScan.Shared.Droid.Advertisements
{
    public class AudioMediaPlayer
    {
        private MediaPlayer _mediaPlayer;
        /// <summary>
        /// Playback limit in milliseconds: 20000 ms is 20 seconds, and longer clips are cut off by
        /// the stop timer.
        /// </summary>
        private const int MaxPlayTime = 20000;
        private Timer _stopTimer;
        private IDialogInterfaceOnDismissListener _onDismissListener;

        public AudioMediaPlayer(string mediaUri)
        {
            _stopTimer = new Timer(MaxPlayTime);
            _stopTimer.Elapsed += StopTimerTick;
            _mediaPlayer = new MediaPlayer();

            // Start waits for preparation. Completion is attached only then, so it cannot fire
            // before playback begins.
            _mediaPlayer.Prepared += (sender, args) =>
            {
                _mediaPlayer.Start();
                _mediaPlayer.Completion += MediaPlayer_Completion;
            };

            _mediaPlayer.Reset();
            _mediaPlayer.SetVolume(1,1);
            try
            {
                // The source is chosen in this order: an existing local file path, then a cached
                // copy found by file name, then a download that is stored in the cache and played
                // from the returned cache path.
                if (File.Exists(mediaUri))
                {
                    _mediaPlayer.SetDataSource(mediaUri);
                }
                else
                {
                    if (CacheManager.IsCached(CacheManager.GetFilenameFromPath(mediaUri), out var cacheFilePath))
                    {
                        _mediaPlayer.SetDataSource(cacheFilePath);
                    }
                    else
                    {
                        var imageBytes = CacheManager.DownloadBytes(mediaUri);
                        var cacheMediaUri = CacheManager.Instance.Add(CacheManager.GetFilenameFromPath(mediaUri), imageBytes);
                        _mediaPlayer.SetDataSource(cacheMediaUri);
                    }
                }
            }
            catch (Exception ex)
            {
                var exMessage = "Could not get audio from " + mediaUri;
                LogService.Instance.Error("AudioMediaPlayer: " + exMessage + ". Exception details:", ex);
                // The timer and native player are freed before throwing, since the caller never
                // receives an object to clean up. The new exception carries only the message.
                _stopTimer.Dispose();
                _mediaPlayer.Release();
                _mediaPlayer.Dispose();

                throw new Exception(exMessage);
            }
        }

        private void StopTimerTick(object sender, ElapsedEventArgs e)
        {
            MediaPlayer_Completion(null, null);
        }

        public void PlayMedia()
        {
            _mediaPlayer.PrepareAsync();
            _stopTimer.Start();
        }

        private void MediaPlayer_Completion(object sender, EventArgs e)
        {
            MediaPlayer mediaPlayer;
            // The swap under the lock lets only the first caller, either the timer or completion,
            // take the player; the second sees null and returns. For example, a 12-second clip
            // completes first and stops the timer, so any late tick does nothing.
            lock (_stopTimer)
            {
                mediaPlayer = _mediaPlayer;
                _mediaPlayer = null;
            }
            if (mediaPlayer == null)
            {
                return;
            }
            _stopTimer.Stop();
            mediaPlayer.Stop();
            mediaPlayer.Release();
            mediaPlayer.Dispose();
            // the stop timer completes on a pool thread, and the next advertisement is shown on the main thread
            Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(() => _onDismissListener?.OnDismiss(null));
        }
        /// <summary>
        /// This may be called after PlayMedia, because the listener is read only when the
        /// completion callback runs.
        /// </summary>
        public void SetOnDismissListener(IDialogInterfaceOnDismissListener advertisementManager)
        {
            _onDismissListener = advertisementManager;
        }
    }
}
