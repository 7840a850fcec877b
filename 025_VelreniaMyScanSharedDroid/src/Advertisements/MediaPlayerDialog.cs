/*
 * Base dialog for advertisement media, opened over the current activity, that dismisses itself 20
 * seconds after creation. Subclasses set their content after calling base.OnCreate and free their
 * players in ClosePlayer. ClosePlayer runs from OnStop together with disposing the timer.
 */
using System.Timers;
using Android.App;
using Android.OS;
using Android.Views;
using Velrenia.MyScan.Shared.Services;
using MvvmCross;
using Plugin.CurrentActivity;

namespace Velrenia.MyScan.Shared.Droid.Advertisements
{
    public abstract class MediaPlayerDialog:Dialog
    {
        public string MediaUri { get; private set; }

        protected ILogService LogService { get; private set; }

        private const int MaxPlayTime = 20000;
        private Timer _stopTimer;

        protected MediaPlayerDialog(string mediaUri) :base(CrossCurrentActivity.Current.Activity)
        {
            MediaUri = mediaUri ?? throw new System.ArgumentNullException(nameof(mediaUri));
            LogService = Mvx.IoCProvider.Resolve<ILogService>();

        }
        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Must come before any content is set, which is why subclasses set their layout only
            // after calling this base method.
            RequestWindowFeature((int)WindowFeatures.NoTitle);//Dialog title
            base.OnCreate (savedInstanceState);
            

            SetCloseTimer();
        }

        protected override void OnStop()
        {
            base.OnStop();
            ClosePlayer();
            _stopTimer.Stop();
            _stopTimer.Dispose();
        }

        protected abstract void ClosePlayer();

        private void SetCloseTimer()
        {
            _stopTimer = new Timer(MaxPlayTime);
            _stopTimer.Elapsed += StopTimerTick;
            _stopTimer.Start();
        }

        /// <summary>
        /// Elapsed fires after each 20000 ms interval on a timer thread. Dismiss leads to OnStop,
        /// which stops and disposes the timer.
        /// </summary>
        private void StopTimerTick(object sender, ElapsedEventArgs e)
        {
            CloseDialog();
        }

        protected void CloseDialog()
        {
            Dismiss();
        }
    }
}
