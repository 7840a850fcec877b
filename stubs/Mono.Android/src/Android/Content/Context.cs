/*
 * Stand-in for Mono.Android's Android.Content.Context: the app's environment for activities, services,
 * views and dialogs: its resources, package information, shared preferences and cache folder (in the host's
 * data folder), system services, starting activities and services, and runtime permissions.
 */
using System;
using System.IO;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Content
{
    [Register("android/content/Context", DoNotGenerateAcw = true)]
    public abstract class Context : Java.Lang.Object
    {
        public const string InputMethodService = "input_method";
        public const string WindowService = "window";

        protected Context()
        {
        }

        protected Context(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public virtual Context ApplicationContext => Application.Context;

        public virtual Resources Resources => Resources.System;

        public virtual AssetManager Assets => new AssetManager();

        public virtual string PackageName => ResourceTable.Manifest.Package;

        public virtual ApplicationInfo ApplicationInfo => ResourceTable.Manifest.ApplicationInfo;

        public virtual PackageManager PackageManager => new PackageManager();

        public virtual Java.IO.File CacheDir => new Java.IO.File(Directory.CreateDirectory(Path.Combine(AndroidHost.DataFolder, "cache")).FullName);

        public string GetString(int resId)
        {
            return Resources.GetString(resId);
        }

        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            return SharedPreferences.Open(name);
        }

        public virtual Java.Lang.Object GetSystemService(string name)
        {
            switch (name)
            {
                case InputMethodService:
                    return new InputMethodManager();
                case WindowService:
                    return (Java.Lang.Object)new Window(this).WindowManager;
                default:
                    return null;
            }
        }

        public virtual void StartActivity(Intent intent)
        {
            AndroidHost.StartActivity(intent);
        }

        /// <summary>Starts the app's service that the explicit intent names: created (OnCreate) the first time, then running.</summary>
        public virtual void StartService(Intent service)
        {
            AndroidHost.StartService(service);
        }

        public virtual Permission CheckSelfPermission(string permission)
        {
            return AndroidHost.CheckPermission(permission);
        }
    }

    public enum FileCreationMode
    {
        Private = 0
    }
}
