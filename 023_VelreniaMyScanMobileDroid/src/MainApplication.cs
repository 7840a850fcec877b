/*
 * Android application entry point: after the MvvmCross base startup, it starts App Center
 * analytics and crash reporting, registers activity lifecycle callbacks and initializes
 * current-activity tracking.
 */
using System;
using Android.App;
using Android.OS;
using Android.Runtime;
using Velrenia.MyScan.Shared.Droid;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using MvvmCross.Droid.Support.V7.AppCompat;

namespace Velrenia.MyScan.Mobile.Droid
{
    [Application]
    public class MainApplication : MvxAppCompatApplication<Setup, App>
    {
        /// <summary>
        /// Xamarin.Android needs this constructor to wrap the Java-side application object, and it
        /// only forwards to the base.
        /// </summary>
        public MainApplication(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override void OnCreate()
        {
            // The base runs first, so its startup finishes before the App Center and plugin setup
            // below.
            base.OnCreate();
            var appSecret = Android.App.Application.Context.Resources.GetString(Resource.String.appSecret);
            AppCenter.Start(appSecret, typeof(Analytics), typeof(Crashes));
            RegisterActivityLifecycleCallbacks(new ActivityLifeCycleCallBackHandler());
            Plugin.CurrentActivity.CrossCurrentActivity.Current.Init(this);
        }
    }
}
