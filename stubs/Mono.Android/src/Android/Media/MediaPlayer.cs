/*
 * Stand-in for Mono.Android's Android.Media.MediaPlayer: plays an audio or video file. The phone of the host
 * has no speaker and shows no video: a data source that is no file gives the Error event; preparing posts
 * Prepared to the main thread; a started file plays until it is stopped.
 */
using System;
using System.IO;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.Media
{
    [Register("android/media/MediaPlayer", DoNotGenerateAcw = true)]
    public class MediaPlayer : Java.Lang.Object
    {
        private string _dataSource;
        private IOnPreparedListener _preparedListener;

        public bool IsPlaying { get; private set; }

        public bool Looping { get; set; }

        public int VideoWidth => 0;

        public int VideoHeight => 0;

        public event EventHandler Prepared;

        public event EventHandler Completion;

        public event EventHandler<ErrorEventArgs> Error;

        public void SetDataSource(string path)
        {
            if (!File.Exists(path))
            {
                throw new Java.IO.IOException("setDataSource failed: " + path);
            }
            _dataSource = path;
        }

        public void SetDisplay(ISurfaceHolder sh)
        {
        }

        public void SetVolume(float leftVolume, float rightVolume)
        {
        }

        public void SetOnPreparedListener(IOnPreparedListener listener)
        {
            _preparedListener = listener;
        }

        public void PrepareAsync()
        {
            Looper.MainLooper.Post(() =>
            {
                if (_dataSource == null)
                {
                    Error?.Invoke(this, new ErrorEventArgs(MediaError.Unknown));
                    return;
                }
                Prepared?.Invoke(this, EventArgs.Empty);
                _preparedListener?.OnPrepared(this);
            });
        }

        public void Start()
        {
            IsPlaying = true;
        }

        public void Stop()
        {
            if (IsPlaying)
            {
                IsPlaying = false;
                Completion?.Invoke(this, EventArgs.Empty);
            }
        }

        public void Reset()
        {
            IsPlaying = false;
            _dataSource = null;
        }

        public void Release()
        {
            Reset();
        }

        [Register("android/media/MediaPlayer$OnPreparedListener", DoNotGenerateAcw = true)]
        public interface IOnPreparedListener : IJavaObject
        {
            void OnPrepared(MediaPlayer mp);
        }

        public class ErrorEventArgs : EventArgs
        {
            public ErrorEventArgs(MediaError what)
            {
                What = what;
            }

            public MediaError What { get; }
        }
    }

    public enum MediaError
    {
        Unknown = 1
    }
}
