/*
 * Reapplies fullscreen, forces portrait and logs each activity through Android's activity
 * lifecycle callbacks. On creation, each activity gets a handler on its decor view's system UI
 * visibility change event, which reapplies fullscreen whenever visibility changes. The handler is
 * stored in a dictionary keyed by the activity so that destruction can detach that same delegate.
 * Every start reapplies fullscreen, locks portrait and increments a started-activity counter that
 * every stop decrements. All callbacks except save-state log through the ILogService resolved from
 * MvvmCross, and the counter is added to start and stop messages.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using Android.App;
using Android.OS;
using Android.Util;
using Android.Views;
using MvvmCross;
using MvvmCross.Base;
using Velrenia.MyScan.Shared.Services;


namespace Velrenia.MyScan.Shared.Droid
{
    public class ActivityLifeCycleCallBackHandler
        : Java.Lang.Object, Application.IActivityLifecycleCallbacks
    {
        private const string Tag = "Lifecycle";
        /// <summary>
        /// Keyed by activity so OnActivityDestroyed can find the exact delegate instance to
        /// unsubscribe, since a newly built lambda would not match the subscribed one.
        /// </summary>
        private readonly IDictionary<Activity, EventHandler<View.SystemUiVisibilityChangeEventArgs>> _registerdHandlers
            = new ConcurrentDictionary<Activity, EventHandler<View.SystemUiVisibilityChangeEventArgs>>();

        /// <summary>
        /// Starts minus stops; for example, two starts and one stop leave 1, which appears in the
        /// next start or stop log line.
        /// </summary>
        private int _activityCount;

        public void OnActivityCreated(Activity activity, Bundle savedInstanceState)
        {
            LogLifecycle(activity, "OnActivityCreated");
            var handler = this.CreateUiVisibilityChangedHandler(activity);
            this._registerdHandlers[activity] = handler;
            activity.Window.DecorView.SystemUiVisibilityChange += handler;

        }

        /// <summary>
        /// The closure captures the activity and reads Window again on every event, doing nothing
        /// if it is null at that moment.
        /// </summary>
        private EventHandler<View.SystemUiVisibilityChangeEventArgs> CreateUiVisibilityChangedHandler(Activity activity)
        {
            return (sender, args) =>
            {
                var window = activity.Window;
                if (window == null) return;
                window.MakeFullscreenIfNotAlready();
            };
        }

        public void OnActivityStarted(Activity activity)
        {
            var window = activity.Window;
            if (window != null)
            {
                window.MakeFullscreenIfNotAlready();
            }
            // Set on every start rather than once, so each activity shown is forced to portrait.
            activity.RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;
            // Incremented before logging, so the logged count includes this activity.
            _activityCount++;
            LogLifecycle(activity, "OnActivityStarted");
        }

        public void OnActivityPaused(Activity activity)
        {
            LogLifecycle(activity, "OnActivityPaused");
        }

        public void OnActivityResumed(Activity activity)
        {
            LogLifecycle(activity, "OnActivityResumed");
        }

        public void OnActivityStopped(Activity activity)
        {
            // Decremented before logging, so the logged count already excludes this activity.
            _activityCount--;
            LogLifecycle(activity, "OnActivityStopped");
        }

        public void OnActivityDestroyed(Activity activity)
        {
            LogLifecycle(activity, "OnActivityDestroyed");
            EventHandler<View.SystemUiVisibilityChangeEventArgs> handler;
            // Only activities that passed through OnActivityCreated have an entry; any other
            // activity is skipped here.
            if (this._registerdHandlers.TryGetValue(activity, out handler))
            {
                this._registerdHandlers.Remove(activity);
                activity.Window.DecorView.SystemUiVisibilityChange -= handler;
            }
        }

        public void OnActivitySaveInstanceState(Activity activity, Bundle outState)
        {
            // nothing to do, no state to save
        }
        
        private void LogLifecycle(Activity activity, string lifecycleName)
        {
            try
            {
                // Resolving inside the try means any failure while resolving the service or
                // writing the message falls to the catch, which reports it through Android's own
                // Log instead.
                var logService = Mvx.IoCProvider.Resolve<ILogService>();                
                string logMessage = $"{lifecycleName}: {activity}";
                if (lifecycleName.Equals("OnActivityStarted") || lifecycleName.Equals("OnActivityStopped"))
                {
                    logMessage = $"{lifecycleName}: {activity} count {this._activityCount}";
                }
                logService.LogWriter(Tag, logMessage, Logging.LogLevel.Info);
            } catch
            {
                Log.Info(Tag, $"Error logging {lifecycleName} for {activity}");
            }
        }
    }
}
