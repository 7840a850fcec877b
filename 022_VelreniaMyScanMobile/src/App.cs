using MvvmCross;
using MvvmCross.Localization;
using MvvmCross.Plugin.JsonLocalization;
using MvvmCross.ViewModels;
using Velrenia.MyScan.Mobile.Services;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.ViewModels;

namespace Velrenia.MyScan.Mobile
{
    /// <summary>
    /// The mobile app: registers its services (the platform registers its own in the setup) and starts with
    /// the how-to tour, whose continue leads on to the customer card, the terms or the store.
    /// </summary>
    public class App : MvxApplication
    {
        public override void Initialize()
        {
            var iocProvider = Mvx.IoCProvider;

            iocProvider.RegisterSingleton<IBarcodeScannerService>(new DummyBarcodeScannerService());
            iocProvider.LazyConstructAndRegisterSingleton<ISettingsService, MobileSettingsService>();
            iocProvider.LazyConstructAndRegisterSingleton<IUIFlowService, MobileUIFlowService>();
            iocProvider.LazyConstructAndRegisterSingleton<IUseScannerService, UseScannerService>();
            iocProvider.LazyConstructAndRegisterSingleton<ISoftScanButtonBindService, MobileSoftScanButtonBindingService>();
            iocProvider.LazyConstructAndRegisterSingleton<IUserInteractionActivatorOnCartService, UserInteractionActivatorOnCartService>();

            var resumeTripService = iocProvider.ConstructAndRegisterSingleton<IMobileResumeTripService, MobileSharedPrefsResumeTripService>();
            iocProvider.RegisterSingleton<IResumeTripService>(resumeTripService);

            var textProviderBuilder = new TextProviderBuilder();
            iocProvider.RegisterSingleton<IMvxTextProviderBuilder>(textProviderBuilder);
            iocProvider.RegisterSingleton<IMvxTextProvider>(textProviderBuilder.TextProvider);

            RegisterAppStart<HowToScreenViewModel>();
        }
    }
}
