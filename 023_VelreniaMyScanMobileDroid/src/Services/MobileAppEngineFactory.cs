using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Velrenia.BarcodeScanner;
using Velrenia.Logging;
using Velrenia.MyScan.Core.Mobile.Settings;
using Velrenia.MyScan.Core.Settings;
using Velrenia.MyScan.Mobile.Models;
using Velrenia.MyScan.Shared;
using Velrenia.MyScan.Shared.Droid.Advertisements;
using Velrenia.MyScan.Shared.Droid.Utils;
using Velrenia.MyScan.Shared.Services;
using AppEngineFactory = Velrenia.MyScan.Core.Android.Mobile.AppEngineFactory;

namespace Velrenia.MyScan.Mobile.Droid.Services
{
    /// <summary>
    /// Builds the app engine for a store (its server address, store number and authentication, as the
    /// store's QR code gives them) with the phone's barcode scanner and log, off the main thread, and makes
    /// it the session's engine with the server's app parameters; the advertisement service, which shows the
    /// media of the engine's basket events, starts with it.
    /// </summary>
    public class MobileAppEngineFactory : IMobileAppEngineFactory
    {
        private readonly IMobileBarcodeScanner _barcodeScanner;
        private readonly ILogWriter _logWriter;
        private readonly ILogService _logService;

        public MobileAppEngineFactory(IMobileBarcodeScanner barcodeScanner, ILogWriter logWriter, ILogService logService)
        {
            _barcodeScanner = barcodeScanner;
            _logWriter = logWriter;
            _logService = logService;
        }

        public async Task<bool> TryCreateAppEngineAsync(StoreData store)
        {
            try
            {
                var settings = new MobileSettings
                {
                    ServerUri = store.ServerUri,
                    Store = new Store { Id = store.StoreId },
                    Authentication = new AuthenticationSettings
                    {
                        AuthenticationType = Enum.TryParse(store.AuthenticationType, true, out AuthenticationType type) ? type : AuthenticationType.None,
                        Username = store.AuthenticationUser,
                        Password = store.AuthenticationPassword,
                        ServerCertificateThumbprint = store.ServerCertificateThumbprint
                    }
                };
                var appEngine = await Task.Run(() => AppEngineFactory.Create(_barcodeScanner, _logWriter, settings));
                Session.CoreAppEngine = appEngine;
                AppParametersHelper.SetAppParametersToSession(appEngine);
                Session.Instance.ServiceURL = store.ServerUri;
                Session.Instance.StoreNumber = store.StoreId;
                Application.Context.StartService(new Intent(Application.Context, typeof(AdvertisementManager)));
                return true;
            }
            catch (Exception e)
            {
                _logService.LogWriter(nameof(MobileAppEngineFactory), "The app engine could not be created: " + e, LogLevel.Error);
                return false;
            }
        }
    }
}
