/*
 * Stand-in for Mono.Android's Android.App.Activity: a screen of the app. The host (AndroidHost) creates it
 * and runs its lifecycle (each lifecycle method tells the application's activity lifecycle callbacks, as
 * Android's do, so an override hears of them when it calls the base method); it has a window whose content the layout inflater makes from a layout resource,
 * runs work on the main thread, starts and finishes activities through the host, and asks for runtime
 * permissions with the system's permission dialog.
 */
using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    [Register("android/app/Activity", DoNotGenerateAcw = true)]
    public class Activity : Context, LayoutInflater.IFactory2
    {
        internal enum LifecycleState
        {
            Initialized,
            Created,
            Started,
            Resumed,
            Paused,
            Stopped,
            Destroyed
        }

        private Window _window;
        private LayoutInflater _layoutInflater;

        public Activity()
        {
        }

        protected Activity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        internal LifecycleState State { get; private set; }

        /// <summary>The state the activity saved last, kept by the system for its task.</summary>
        internal Bundle SavedState { get; private set; }

        public Application Application { get; private set; }

        public Intent Intent { get; set; }

        public Window Window => _window ??= new Window(this);

        public LayoutInflater LayoutInflater => _layoutInflater ??= new LayoutInflater(this) { Factory2 = this };

        public View CurrentFocus => Window.CurrentFocus;

        /// <summary>The activity this one is embedded in; activities here are never embedded.</summary>
        public Activity Parent => null;

        public string Title { get; set; }

        public ScreenOrientation RequestedOrientation { get; set; }

        public bool IsFinishing { get; private set; }

        /// <summary>Whether the activity is destroyed to be recreated for a new configuration; the host never changes it.</summary>
        public bool IsChangingConfigurations => false;

        public bool IsDestroyed => State == LifecycleState.Destroyed;

        public override Context ApplicationContext => Application;

        internal void Attach(Application application, Intent intent)
        {
            Application = application;
            Intent = intent;
            Title = GetType().Name;
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
            Application.DispatchActivityCreated(this, savedInstanceState);
        }

        protected virtual void OnStart()
        {
            Application.DispatchActivityStarted(this);
        }

        protected virtual void OnRestart()
        {
        }

        protected virtual void OnResume()
        {
            Application.DispatchActivityResumed(this);
        }

        protected virtual void OnPause()
        {
            Application.DispatchActivityPaused(this);
        }

        protected virtual void OnSaveInstanceState(Bundle outState)
        {
            Application.DispatchActivitySaveInstanceState(this, outState);
        }

        protected virtual void OnStop()
        {
            Application.DispatchActivityStopped(this);
        }

        protected virtual void OnDestroy()
        {
            Application.DispatchActivityDestroyed(this);
        }

        public virtual void OnBackPressed()
        {
            Finish();
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
        }

        /// <summary>Makes a view for a layout element that the layout inflater does not know; null to let it make its own.</summary>
        public virtual View OnCreateView(View parent, string name, Context context, Util.IAttributeSet attrs)
        {
            return null;
        }

        internal void PerformCreate(Bundle savedInstanceState)
        {
            State = LifecycleState.Created;
            OnCreate(savedInstanceState);
        }

        internal void PerformStart()
        {
            if (State == LifecycleState.Stopped)
            {
                OnRestart();
            }
            State = LifecycleState.Started;
            OnStart();
        }

        internal void PerformResume()
        {
            State = LifecycleState.Resumed;
            OnResume();
        }

        internal void PerformPause()
        {
            State = LifecycleState.Paused;
            OnPause();
        }

        internal void PerformSaveInstanceState()
        {
            var outState = new Bundle();
            OnSaveInstanceState(outState);
            SavedState = outState;
            AndroidHost.SaveTask();
        }

        internal void PerformStop()
        {
            State = LifecycleState.Stopped;
            OnStop();
        }

        internal void PerformDestroy()
        {
            State = LifecycleState.Destroyed;
            OnDestroy();
        }

        public virtual void SetContentView(int layoutResID)
        {
            SetContentView(LayoutInflater.Inflate(layoutResID, null));
        }

        public virtual void SetContentView(View view)
        {
            Window.SetContentView(view);
        }

        public View FindViewById(int id)
        {
            return Window.FindViewById(id);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)FindViewById(id);
        }

        /// <summary>Runs the action now on the main thread, or posts it there from another thread.</summary>
        public void RunOnUiThread(Action action)
        {
            if (Looper.MainLooper.IsCurrentThread)
            {
                action();
            }
            else
            {
                Looper.MainLooper.Post(action);
            }
        }

        public virtual void Finish()
        {
            if (!IsFinishing)
            {
                IsFinishing = true;
                AndroidHost.Finish(this);
            }
        }

        /// <summary>Finishes this activity and the ones below it in the task.</summary>
        public void FinishAffinity()
        {
            AndroidHost.ClearTask();
            foreach (var activity in AndroidHost.Activities)
            {
                activity.Finish();
            }
        }

        public void RequestPermissions(string[] permissions, int requestCode)
        {
            new PermissionDialog(this, permissions, requestCode).Show();
        }

        public bool ShouldShowRequestPermissionRationale(string permission)
        {
            return AndroidHost.WasPermissionDenied(permission);
        }

        public override Java.Lang.Object GetSystemService(string name)
        {
            return name == WindowService ? (Java.Lang.Object)Window.WindowManager : base.GetSystemService(name);
        }

        public override string ToString()
        {
            return GetType().FullName + "@" + GetHashCode().ToString("x");
        }
    }
}
