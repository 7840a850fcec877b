/*
 * Stand-in for MvvmCross 6's Android setup (MvvmCross.Platforms.Android.Core.MvxAndroidSetup and the core
 * MvxSetup it runs): builds the app's MvvmCross world once, in MvvmCross' order: the IoC container
 * (CreateIocProvider), the platform's services (the Android globals, the current top activity, the
 * Messenger plugin's hub, the ResourceLoader plugin's asset loader, the view model loader), the view
 * presenter (CreateViewPresenter) and the navigation service, the App (its Initialize registers the app's
 * services and app start), the views container (which view shows which view model, from the view and view
 * model assemblies), the binding engine (FillTargetFactories, the value converters of the view, view model
 * and plugin assemblies) and InitializeLastChance.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Converters;
using MvvmCross.IoC;
using MvvmCross.Navigation;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Plugin.Messenger;
using MvvmCross.Plugin.ResourceLoader;
using MvvmCross.Plugin.Visibility;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Platforms.Android.Core
{
    public abstract class MvxAndroidSetup : IMvxAndroidGlobals
    {
        public Context ApplicationContext { get; private set; }

        public string ExecutableNamespace => GetType().Namespace;

        public Assembly ExecutableAssembly => GetType().Assembly;

        internal void PlatformInitialize(Context applicationContext)
        {
            ApplicationContext = applicationContext;
        }

        internal void Initialize()
        {
            var iocProvider = CreateIocProvider();
            iocProvider.RegisterSingleton<IMvxIoCProvider>(iocProvider);
            iocProvider.RegisterSingleton<IMvxAndroidGlobals>(this);
            var topActivity = new MvxAndroidCurrentTopActivity();
            ((Application)ApplicationContext).RegisterActivityLifecycleCallbacks(topActivity);
            iocProvider.RegisterSingleton<IMvxAndroidCurrentTopActivity>(topActivity);
            iocProvider.RegisterSingleton<IMvxMessenger>(new MvxMessengerHub());
            iocProvider.RegisterSingleton<IMvxResourceLoader>(new MvxAndroidResourceLoader());
            var viewModelLoader = new MvxViewModelLoader(iocProvider);
            iocProvider.RegisterSingleton<IMvxViewModelLoader>(viewModelLoader);
            var presenter = CreateViewPresenter();
            iocProvider.RegisterSingleton(presenter);
            iocProvider.RegisterSingleton<IMvxViewPresenter>(presenter);
            iocProvider.RegisterSingleton<IMvxNavigationService>(new MvxNavigationService(null, viewModelLoader));

            var app = CreateApp();
            iocProvider.RegisterSingleton(app);
            app.Initialize();

            MvxViewsContainer.Add(GetViewAssemblies(), GetViewModelAssemblies());
            var registry = new MvxTargetBindingFactoryRegistry();
            FillTargetFactories(registry);
            iocProvider.RegisterSingleton<IMvxTargetBindingFactoryRegistry>(registry);
            MvxValueConverterRegistry.Add(GetViewAssemblies().Concat(GetViewModelAssemblies()).Append(typeof(MvxVisibilityValueConverter).Assembly).Append(typeof(MvxAndroidSetup).Assembly));
            InitializeLastChance();
        }

        protected virtual IMvxIoCProvider CreateIocProvider()
        {
            return MvxIoCProvider.Initialize();
        }

        /// <summary>The assemblies whose views the layouts use.</summary>
        protected virtual IEnumerable<Assembly> AndroidViewAssemblies => new[] { typeof(global::Android.Views.View).Assembly, GetType().Assembly };

        public virtual IEnumerable<Assembly> GetViewAssemblies()
        {
            return new[] { GetType().Assembly };
        }

        public virtual IEnumerable<Assembly> GetViewModelAssemblies()
        {
            return Enumerable.Empty<Assembly>();
        }

        protected virtual void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
        }

        protected virtual IMvxAndroidViewPresenter CreateViewPresenter()
        {
            return new MvxAndroidViewPresenter(AndroidViewAssemblies);
        }

        protected virtual void InitializeLastChance()
        {
        }

        protected abstract IMvxApplication CreateApp();
    }

    public abstract class MvxAndroidSetup<TApplication> : MvxAndroidSetup where TApplication : class, IMvxApplication, new()
    {
        protected override IMvxApplication CreateApp()
        {
            return new TApplication();
        }

        public override IEnumerable<Assembly> GetViewModelAssemblies()
        {
            return new[] { typeof(TApplication).Assembly };
        }
    }

    /// <summary>The one setup of the app: its type is registered by the application class, and it runs once.</summary>
    public class MvxAndroidSetupSingleton
    {
        private static readonly object _lock = new object();
        private static System.Type _setupType;
        private static MvxAndroidSetupSingleton _instance;
        private readonly MvxAndroidSetup _setup;
        private bool _initialized;

        private MvxAndroidSetupSingleton(Context applicationContext)
        {
            _setup = (MvxAndroidSetup)System.Activator.CreateInstance(_setupType ?? throw new System.InvalidOperationException("No setup type registered"));
            _setup.PlatformInitialize(applicationContext);
        }

        public static void RegisterSetupType<TSetup>() where TSetup : MvxAndroidSetup
        {
            _setupType = typeof(TSetup);
        }

        public static MvxAndroidSetupSingleton EnsureSingletonAvailable(Context applicationContext)
        {
            lock (_lock)
            {
                return _instance ??= new MvxAndroidSetupSingleton(applicationContext);
            }
        }

        public void EnsureInitialized()
        {
            lock (_lock)
            {
                if (!_initialized)
                {
                    _initialized = true;
                    _setup.Initialize();
                }
            }
        }
    }
}
