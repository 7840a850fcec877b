/*
 * Stand-in for MvvmCross' Android globals and current top activity (MvvmCross.Platforms.Android): the app's
 * context for the framework, and the activity in front, followed through the activity lifecycle callbacks.
 */
using System.Reflection;
using Android.App;
using Android.Content;
using Android.OS;

namespace MvvmCross.Platforms.Android
{
    public interface IMvxAndroidGlobals
    {
        string ExecutableNamespace { get; }

        Assembly ExecutableAssembly { get; }

        Context ApplicationContext { get; }
    }

    public interface IMvxAndroidCurrentTopActivity
    {
        Activity Activity { get; }
    }

    internal sealed class MvxAndroidCurrentTopActivity : Java.Lang.Object, IMvxAndroidCurrentTopActivity, Application.IActivityLifecycleCallbacks
    {
        public Activity Activity { get; private set; }

        public void OnActivityCreated(Activity activity, Bundle savedInstanceState) => Activity = activity;

        public void OnActivityResumed(Activity activity) => Activity = activity;

        public void OnActivityStarted(Activity activity)
        {
        }

        public void OnActivityPaused(Activity activity)
        {
        }

        public void OnActivityStopped(Activity activity)
        {
        }

        public void OnActivitySaveInstanceState(Activity activity, Bundle outState)
        {
        }

        public void OnActivityDestroyed(Activity activity)
        {
            if (Activity == activity)
            {
                Activity = null;
            }
        }
    }
}
