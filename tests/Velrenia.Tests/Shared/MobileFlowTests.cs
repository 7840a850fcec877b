using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Plugin.JsonLocalization;
using MvvmCross.Plugin.ResourceLoader;
using Velrenia.MyScan.Core.AppEngine;
using Velrenia.MyScan.Core.Barcodes;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Mobile.Services;
using Velrenia.MyScan.Mobile.ViewModels;
using Velrenia.MyScan.Shared;
using Velrenia.MyScan.Shared.Enums;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.Translations;
using Velrenia.MyScan.Shared.Utils;
using Velrenia.MyScan.Shared.ViewModels;
using Velrenia.Tests.Core;
using Xunit;

namespace Velrenia.Tests.Shared
{
    [Collection(nameof(MobileFlowTests))]
    public class MobileFlowTests
    {
        [Fact]
        public async Task OnboardingKeepsTheCustomerCardAndTheTermsAcceptancePerAppVersion()
        {
            var app = new MobileApp();
            await app.Construct<HowToScreenViewModel>().ContinueCommand.ExecuteAsync();
            var setCustomer = Assert.IsType<SetCustomerViewModel>(app.Shown.Last());

            setCustomer.CardNumber = "47x1";
            setCustomer.UseCard.Execute();
            Assert.EndsWith(TranslationKeys.CustomerCardInvalidTitle, app.Alerts.Single().EventArgs.Title);
            Assert.Same(setCustomer, app.Shown.Last());

            setCustomer.CardNumber = "4711";
            setCustomer.UseCard.Execute();
            await Assert.IsType<TermsAndConditionsScreenViewModel>(app.Shown.Last()).AcceptCommand.ExecuteAsync();
            Assert.IsType<SetStoreViewModel>(app.Shown.Last());

            Session.Clear();
            await app.Construct<HowToScreenViewModel>().ContinueCommand.ExecuteAsync();
            Assert.IsType<SetStoreViewModel>(app.Shown.Last());
            Assert.Equal("4711", Session.Instance.CustomerId);

            app.AppVersion = "8";
            await app.Construct<HowToScreenViewModel>().ContinueCommand.ExecuteAsync();
            Assert.IsType<TermsAndConditionsScreenViewModel>(app.Shown.Last());
        }

        [Fact]
        public async Task TheScannerDialogGivesTheBarcodeReadOrACancellation()
        {
            var app = new MobileApp();
            var scanner = app.Construct<UseScannerService>();
            var barcode = new CustomerCardBarcode("4711", "4711", "]Q0");

            var scanning = scanner.Scan(new ScannerInput("Scan the card"));
            var dialog = Assert.IsType<MobileScannerDialogViewModel>(app.Shown.Last());
            Assert.Equal("Scan the card", dialog.Instructions);
            dialog.BarcodeAvailable.Execute(barcode);
            var result = await scanning;
            Assert.Equal(ScannerResultState.Success, result.State);
            Assert.Same(barcode, result.Barcode);

            scanning = scanner.Scan(new ScannerInput("Scan the card"));
            await ((MobileScannerDialogViewModel)app.Shown.Last()).DiscardCommand.ExecuteAsync();
            Assert.Equal(ScannerResultState.Canceled, (await scanning).State);
        }

        [Fact]
        public async Task AStoreQrCodeStartsTheTripAndAWrongOneIsRefused()
        {
            var app = new MobileApp { Engine = EngineStartingBasket("B1", "Store 1") };
            Session.Instance.CustomerId = "4711";
            var setStore = app.Construct<SetStoreViewModel>();

            setStore.UseScanner = _ => Task.FromResult(new ScannerResult(ScannerResultState.Success, new UnknownBarcode("x", "Hello", "]Q0")));
            await setStore.ScanStoreAsync();
            Assert.EndsWith(TranslationKeys.SetStoreScreenWrongQRTitle, app.Alerts.Single().EventArgs.Title);
            Assert.Null(app.EngineCreatedFor);

            var qrCode = "ServerUri=http://127.0.0.1:5080/SelfscanEnginePlugin\nStoreNumber=1";
            setStore.UseScanner = _ => Task.FromResult(new ScannerResult(ScannerResultState.Success, new UnknownBarcode(qrCode, qrCode, "]Q0")));
            await setStore.ScanStoreAsync();
            Assert.Equal("1", app.EngineCreatedFor.StoreId);
            Assert.Equal("http://127.0.0.1:5080/SelfscanEnginePlugin", app.Preferences.Get(SharedPreferencesKeysConstants.ServerUri, ""));
            Assert.Equal("B1", app.Preferences.Get(SharedPreferencesKeysConstants.ShoppingBasketId, ""));
            Assert.Equal("Store 1", Session.Instance.StoreName);
            Assert.IsType<WelcomeScreenViewModel>(app.Shown.Last());
        }

        [Fact]
        public void ChoosingALanguageSwitchesTheTexts()
        {
            var app = new MobileApp();
            var folder = Directory.CreateTempSubdirectory().FullName;
            foreach (var (language, text) in new[] { ("de", "Weiter"), ("en", "Continue") })
            {
                Directory.CreateDirectory(Path.Combine(folder, "Translations", language));
                File.WriteAllText(Path.Combine(folder, "Translations", language, "Translations.json"), $"{{\"generic_continue\": \"{text}\"}}");
            }
            Mvx.IoCProvider.RegisterSingleton<IMvxResourceLoader>(new MvxFolderResourceLoader(folder));
            var textProviderBuilder = new TextProviderBuilder();
            Mvx.IoCProvider.RegisterSingleton<IMvxTextProviderBuilder>(textProviderBuilder);
            Mvx.IoCProvider.RegisterSingleton(textProviderBuilder.TextProvider);

            var languageSetting = app.Construct<LanguageSettingViewModel>();
            Assert.Equal("Weiter", languageSetting.TextSource.GetText(TranslationKeys.GenericContinue));
            languageSetting.SetLanguage(Languages.en);
            Assert.Equal("Continue", languageSetting.TextSource.GetText(TranslationKeys.GenericContinue));
            Assert.Equal(Languages.en, Session.Instance.CurrentLanguage);
        }

        /// <summary>An engine whose basket starts with the given id in the named store.</summary>
        private static IAppEngine EngineStartingBasket(string basketId, string storeName)
        {
            var started = new List<EventHandler<BasketStartedEventArgs>>();
            IBasket basket = null;
            basket = AppEngineTests.Fake<IBasket>.Create((m, a) =>
            {
                switch (m.Name)
                {
                    case "add_Started":
                        started.Add((EventHandler<BasketStartedEventArgs>)a[0]);
                        break;
                    case "remove_Started":
                        started.Remove((EventHandler<BasketStartedEventArgs>)a[0]);
                        break;
                    case nameof(IBasket.Start):
                        var startData = (BasketStartData)a[0];
                        startData.BasketId = basketId;
                        var e = new BasketStartedEventArgs(basket, startData, null) { StoreName = storeName };
                        started.ToList().ForEach(handler => handler(basket, e));
                        break;
                }
                return null;
            });
            return AppEngineTests.Fake<IAppEngine>.Create((m, a) => basket);
        }
    }
}
