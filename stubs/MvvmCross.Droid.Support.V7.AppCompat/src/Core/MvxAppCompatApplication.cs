/*
 * Stand-in for MvvmCross' AppCompat application and setup (MvvmCross.Droid.Support.V7.AppCompat): the
 * [Application] class names the app's setup, which its first screen runs; the AppCompat setup shows the
 * views with the AppCompat presenter and binds the Support library's recycler view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Runtime;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Droid.Support.V7.RecyclerView;
using MvvmCross.Platforms.Android.Binding.Target;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.ViewModels;

namespace MvvmCross.Droid.Support.V7.AppCompat
{
    public abstract class MvxAppCompatApplication<TMvxAndroidSetup, TApplication> : Application
        where TMvxAndroidSetup : MvxAppCompatSetup<TApplication>, new()
        where TApplication : class, IMvxApplication, new()
    {
        protected MvxAppCompatApplication(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            MvxAndroidSetupSingleton.RegisterSetupType<TMvxAndroidSetup>();
        }
    }

    public abstract class MvxAppCompatSetup<TApplication> : MvxAndroidSetup<TApplication> where TApplication : class, IMvxApplication, new()
    {
        protected override IEnumerable<Assembly> AndroidViewAssemblies => base.AndroidViewAssemblies.Append(typeof(Android.Support.V7.Widget.RecyclerView).Assembly);

        protected override IMvxAndroidViewPresenter CreateViewPresenter()
        {
            return new MvxAppCompatViewPresenter(AndroidViewAssemblies);
        }
    }

    public static class MvxAppCompatSetupHelper
    {
        /// <summary>Registers the bindings of the Support library's views: a recycler view's ItemsSource and ItemClick.</summary>
        public static void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterCustomBindingFactory<MvxRecyclerView>(nameof(MvxRecyclerView.ItemsSource), view => new MvxPropertyTargetBinding(view, nameof(MvxRecyclerView.ItemsSource)));
            registry.RegisterCustomBindingFactory<MvxRecyclerView>(nameof(MvxRecyclerView.ItemClick), view => new MvxPropertyTargetBinding(view, nameof(MvxRecyclerView.ItemClick)));
        }
    }
}
