/*
 * Stand-in for Mono.Android's Android.App.Application: the app's process-wide object. The host creates the
 * [Application] class and calls OnCreate; Application.Context is the app's context from then on. The
 * activity lifecycle callbacks that are registered hear of every activity's lifecycle.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    [Register("android/app/Application", DoNotGenerateAcw = true)]
    public class Application : Context
    {
        private readonly List<IActivityLifecycleCallbacks> _callbacks = new List<IActivityLifecycleCallbacks>();

        public Application()
        {
        }

        protected Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>The app's context: the application, once the process started.</summary>
        public static Context Context { get; internal set; }

        public override Context ApplicationContext => this;

        public virtual void OnCreate()
        {
        }

        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback)
        {
            _callbacks.Add(callback);
        }

        internal void DispatchActivityCreated(Activity activity, Bundle savedInstanceState) => _callbacks.ForEach(c => c.OnActivityCreated(activity, savedInstanceState));

        internal void DispatchActivityStarted(Activity activity) => _callbacks.ForEach(c => c.OnActivityStarted(activity));

        internal void DispatchActivityResumed(Activity activity) => _callbacks.ForEach(c => c.OnActivityResumed(activity));

        internal void DispatchActivityPaused(Activity activity) => _callbacks.ForEach(c => c.OnActivityPaused(activity));

        internal void DispatchActivitySaveInstanceState(Activity activity, Bundle outState) => _callbacks.ForEach(c => c.OnActivitySaveInstanceState(activity, outState));

        internal void DispatchActivityStopped(Activity activity) => _callbacks.ForEach(c => c.OnActivityStopped(activity));

        internal void DispatchActivityDestroyed(Activity activity) => _callbacks.ForEach(c => c.OnActivityDestroyed(activity));

        [Register("android/app/Application$ActivityLifecycleCallbacks")]
        public interface IActivityLifecycleCallbacks : IJavaObject
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);

            void OnActivityStarted(Activity activity);

            void OnActivityResumed(Activity activity);

            void OnActivityPaused(Activity activity);

            void OnActivityStopped(Activity activity);

            void OnActivitySaveInstanceState(Activity activity, Bundle outState);

            void OnActivityDestroyed(Activity activity);
        }
    }
}
