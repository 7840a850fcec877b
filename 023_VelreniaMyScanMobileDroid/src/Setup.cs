/*
 * Configures MvvmCross startup for the Android app. It names the assemblies scanned for views,
 * view models and layout widgets, and it fills the IoC container in two stages. CreateIocProvider
 * registers logging, error handling, preferences, the barcode scanner, permissions and
 * special-barcode handling. InitializeLastChance later adds dialog, recovery and engine-factory
 * services through Mvx.IoCProvider. FillTargetFactories adds two ImageView binding targets. The
 * presenter receives the same layout assembly list that AndroidViewAssemblies returns.
 */
using Android.Content;
using Android.Widget;
using Microsoft.AppCenter.Analytics;
using Velrenia.BarcodeScanner;
using Velrenia.BarcodeScanner.Renrino;
using Velrenia.Logging;
using Velrenia.MyScan.Core.Selfscan.BarcodeParsing;
using Velrenia.MyScan.Core.Selfscan.ProgramParameters;
using Velrenia.MyScan.Shared.Droid.Bindings;
using Velrenia.MyScan.Shared.Droid.Services;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.Utils;
using MvvmCross;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.IoC;
using MvvmCross.Platforms.Android.Presenters;
using Android.Support.V4.App;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MvvmCross.Droid.Support.V7.RecyclerView;

namespace Velrenia.MyScan.Mobile.Droid
{
    public class Setup : MvxAppCompatSetup<App>
    {
        private const string Tag = nameof(Setup);

        protected override IEnumerable<Assembly> AndroidViewAssemblies
        {
            get
            {
                // Starts from the base list and adds the support and MvvmCross widget assemblies,
                // so layouts can use these widget types by name. A new list is built on every read
                // of the property.
                var listAssembliesToLoad = new List<Assembly>(base.AndroidViewAssemblies)
                {
                    typeof(Android.Support.Design.Widget.NavigationView).Assembly,
                    typeof(Android.Support.Design.Widget.CoordinatorLayout).Assembly,
                    typeof(Android.Support.Design.Widget.FloatingActionButton).Assembly,
                    typeof(Android.Support.V7.Widget.Toolbar).Assembly,
                    typeof(Android.Support.V4.Widget.DrawerLayout).Assembly,
                    typeof(Android.Support.V4.View.ViewPager).Assembly,
                    typeof(global::MvvmCross.Droid.Support.V7.RecyclerView.MvxRecyclerView).Assembly,
                    typeof(global::MvvmCross.Droid.Support.V4.MvxSwipeRefreshLayout).Assembly
                };

                return listAssembliesToLoad;
            }
        }

        public override IEnumerable<Assembly> GetViewAssemblies()
        {
            // Adds the shared Droid assembly that holds the screen views, so views from both
            // assemblies are found.
            var listAssembliesToLoad = base.GetViewAssemblies().ToList();
            listAssembliesToLoad.Add(typeof(Shared.Droid.Views.CartScreenView).Assembly);
            return listAssembliesToLoad;
        }

        public override IEnumerable<Assembly> GetViewModelAssemblies()
        {
            var listAssembliesToLoad = base.GetViewModelAssemblies().ToList();
            // Adds the shared assembly that contains BaseViewModel, so its view models are
            // discovered alongside those of this app.
            listAssembliesToLoad.Add(typeof(Shared.ViewModels.BaseViewModel).Assembly);
            return listAssembliesToLoad;
        }

        protected override IMvxIoCProvider CreateIocProvider()
        {
            System.Console.WriteLine("Setup.CreateIocProvider");

            var iocProvider = base.CreateIocProvider();

            // A single LogService instance serves as both ILogService and ILogWriter, so both
            // interfaces resolve to the same object. CacheManager receives it before anything is
            // registered.
            var logService = new Services.LogService();
            CacheManager.Init(Android.App.Application.Context.CacheDir.AbsolutePath, logService);
            iocProvider.RegisterSingleton<ILogService>(logService);
            iocProvider.RegisterSingleton<ILogWriter>(logService);
            iocProvider.RegisterSingleton<IErrorHandlerService>(new ErrorHandlerService());
            iocProvider.RegisterSingleton<ISharedPreferencesService>(new SharedPreferencesService(logService));

            var renrinoBarcodeScanner = new RenrinoBarcodeScanner();

            // The parser is attached before registration, so any resolver of the scanner gets one
            // that already has a parser.
            renrinoBarcodeScanner.InitializeBarcodeParser(
                BarcodeParserFactory.Create(new BarcodeParameters(), logService));

            // The scanner is registered under two interfaces as one instance, so both interfaces
            // share its state.
            iocProvider.RegisterSingleton<IRenrinoBarcodeScanner>(renrinoBarcodeScanner);
            iocProvider.RegisterSingleton<IMobileBarcodeScanner>(renrinoBarcodeScanner);

            iocProvider.RegisterSingleton<IApplicationInformation>(new ApplicationInformation());

            var userPermissionsService = new UserPermissionsService();
            iocProvider.RegisterSingleton<IUserPermissionsService>(userPermissionsService);
            // The same permissions service also acts as the permission-result callback, so results
            // reach the object that made the request.
            iocProvider.RegisterSingleton<ActivityCompat.IOnRequestPermissionsResultCallback>(userPermissionsService);
            
            iocProvider.RegisterSingleton<ISpecialBarcodeHandlerService>(new SpecialBarcodeHandlerService());
            
            // Runs only after every registration above, while the container is still being
            // created.
            LogApplicationDetails(logService, ApplicationContext);

            System.Console.WriteLine("Setup.End.CreateIocProvider");
            return iocProvider;
        }

        private static void LogApplicationDetails(Services.LogService logService, Context context)
        {
            try
            {
                // Version.ToString(4) throws if the assembly version defines fewer than four
                // fields. The catch below absorbs that case and any other failure here, so it
                // never stops setup.
                logService.LogWriter($"Application version: {Assembly.GetExecutingAssembly().GetName().Version.ToString(4)}");
                var labelRes = context.ApplicationInfo.LabelRes;
                // A LabelRes of 0 means the label is not a string resource, so the raw
                // NonLocalizedLabel is logged. Any other value is resolved through GetString.
                if (labelRes == 0)
                {
                    logService.LogWriter(
                        $"Application name: {context.ApplicationInfo.NonLocalizedLabel}");
                }
                else
                {
                    logService.LogWriter($"Application name: {context.GetString(labelRes)}");
                }
            }
            catch
            {
                // The failure goes only to the Android log, because the app log writer may be the
                // part that failed.
                Android.Util.Log.Info(Tag, "Error logging application name and application version");
            }
        }

        protected override void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
            // The AppCompat helper registrations run first, then the base ones.
            MvxAppCompatSetupHelper.FillTargetFactories(registry);
            base.FillTargetFactories(registry);

            // Layouts can bind an ImageView through "ImageUri" or "ImageBytes". Each bound view
            // gets its own binding instance.
            registry.RegisterCustomBindingFactory<ImageView>(
                "ImageUri",
                view => new ImageViewImageUrlBinding(view));

            registry.RegisterCustomBindingFactory<ImageView>(
                "ImageBytes",
                view => new ImageViewImageBytesBinding(view));
        }

        protected override IMvxAndroidViewPresenter CreateViewPresenter()
        {
            // The presenter scans the same widget assembly list that the layout inflater uses.
            return new MvxAppCompatViewPresenter(AndroidViewAssemblies);
        }

        protected override void InitializeLastChance()
        {
            base.InitializeLastChance();
            // Runs after base initialization, so Mvx.IoCProvider is ready and already holds the
            // CreateIocProvider registrations.
            InitializePlatformSpecificServices();
        }

        private void InitializePlatformSpecificServices()
        {
            var iocProvider = Mvx.IoCProvider;

            // Constructed eagerly, so its constructor dependencies must already be registered.
            // DialogHandler is registered only under its concrete type.
            iocProvider.ConstructAndRegisterSingleton(typeof(Shared.Droid.Dialogs.DialogHandler));
            iocProvider.ConstructAndRegisterSingleton<IDialogService, Shared.Droid.Services.DialogService>();
            // The lazy registrations build each service on first resolve, not now.
            iocProvider.LazyConstructAndRegisterSingleton<Shared.Droid.Services.IAppRecoveryService, Shared.Droid.Services.AppRecoveryService>();
            iocProvider.LazyConstructAndRegisterSingleton<IMobileAppEngineFactory, Services.MobileAppEngineFactory>();
        }
    }
}
