using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.IoC;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using MvvmCross.Views;
using Velrenia.MyScan.Core.AppEngine;
using Velrenia.MyScan.Mobile;
using Velrenia.MyScan.Mobile.Models;
using Velrenia.MyScan.Mobile.Services;
using Velrenia.MyScan.Shared;
using Velrenia.MyScan.Shared.Messages;
using Velrenia.MyScan.Shared.Services;
using Velrenia.Tests.Core;

namespace Velrenia.Tests.Shared
{
    /// <summary>
    /// The mobile app's view models and services wired as the app registers them, with what the
    /// Android side provides faked: preferences in memory, a presenter that notes the view models it
    /// shows, and an engine factory that hands out the given engine.
    /// </summary>
    public sealed class MobileApp
    {
        public readonly List<IMvxViewModel> Shown = new List<IMvxViewModel>();
        public readonly List<DisplayAlertPopupMessage> Alerts = new List<DisplayAlertPopupMessage>();
        public readonly MemoryPreferences Preferences = new MemoryPreferences();
        public string AppVersion = "7";
        public IAppEngine Engine;
        public StoreData EngineCreatedFor;
        private readonly MvxSubscriptionToken _alerts;

        public MobileApp()
        {
            Session.Clear();
            Session.CoreAppEngine = null;
            var ioc = new MvxIoCProvider();
            var presenter = AppEngineTests.Fake<IMvxViewPresenter>.Create((m, a) =>
            {
                if (m.Name == nameof(IMvxViewPresenter.Show))
                {
                    Shown.Add(((MvxViewModelInstanceRequest)a[0]).ViewModelInstance);
                }
                return Task.FromResult(true);
            });
            ioc.RegisterSingleton<IMvxNavigationService>(new MvxNavigationService(presenter, new MvxViewModelLoader(ioc)));
            var messenger = new MvxMessengerHub();
            ioc.RegisterSingleton<IMvxMessenger>(messenger);
            _alerts = messenger.Subscribe<DisplayAlertPopupMessage>(Alerts.Add);
            ioc.RegisterSingleton<ISharedPreferencesService>(Preferences);
            ioc.RegisterSingleton<ILogService>(AppEngineTests.Fake<ILogService>.Create());
            ioc.RegisterSingleton<IDialogService>(AppEngineTests.Fake<IDialogService>.Create());
            ioc.RegisterSingleton<ISoftScanButtonBindService>(AppEngineTests.Fake<ISoftScanButtonBindService>.Create());
            ioc.RegisterSingleton<IUserPermissionsService>(AppEngineTests.Fake<IUserPermissionsService>.Create((m, a) => { ((Action)a[0])(); return null; }));
            ioc.RegisterSingleton<IApplicationInformation>(AppEngineTests.Fake<IApplicationInformation>.Create((m, a) =>
                m.Name == nameof(IApplicationInformation.HasAppVersionChanged) ? (object)((string)a[0] != AppVersion) : AppVersion));
            ioc.RegisterSingleton<IMobileAppEngineFactory>(AppEngineTests.Fake<IMobileAppEngineFactory>.Create((m, a) =>
            {
                EngineCreatedFor = (StoreData)a[0];
                Session.CoreAppEngine = Engine;
                return Task.FromResult(Engine != null);
            }));
            ioc.RegisterSingleton<IBarcodeScannerService>(new DummyBarcodeScannerService());
            ioc.RegisterSingleton<IErrorHandlerService>(new ErrorHandlerService());
            ioc.LazyConstructAndRegisterSingleton<ISettingsService, MobileSettingsService>();
            ioc.LazyConstructAndRegisterSingleton<IUIFlowService, MobileUIFlowService>();
            ioc.LazyConstructAndRegisterSingleton<IResumeTripService, MobileSharedPrefsResumeTripService>();
        }

        public T Construct<T>() where T : class => Mvx.IoCProvider.IoCConstruct<T>();
    }

    public sealed class MemoryPreferences : ISharedPreferencesService
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public T Get<T>(string key, T defaultValue) => _values.TryGetValue(key, out var value) ? (T)value : defaultValue;

        public bool Put<T>(string key, T value)
        {
            _values[key] = value;
            return true;
        }

        public bool Clear()
        {
            _values.Clear();
            return true;
        }
    }
}
