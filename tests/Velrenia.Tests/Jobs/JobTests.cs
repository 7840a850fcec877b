using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Velrenia.Tests.Rest;
using Xunit;

namespace Velrenia.Tests.Jobs
{
    /// <summary>
    /// One test per job of the app, each run as its users run it: the AndroidHost program starts the app
    /// and takes the user's actions, against the store server stand-in; the tests read what it prints.
    /// </summary>
    [Collection(SelfscanServerCollection.Name)]
    public sealed class JobTests : IDisposable
    {
        private readonly SelfscanServerFixture _server;
        private readonly string _data = Directory.CreateTempSubdirectory("androidhost").FullName;

        public JobTests(SelfscanServerFixture server)
        {
            _server = server;
        }

        public void Dispose()
        {
            Directory.Delete(_data, true);
        }

        private string StoreQrCode => $"scan ServerUri={_server.PluginUri}\\nStoreNumber=1";

        /// <summary>A first start up to the trip in store 1 with the customer card, then the actions.</summary>
        private string Shop(string card, params string[] actions)
        {
            return Run(new[] { "tap continue_button", $"type edittext_customer_card {card}\\n", "tap accept_button",
                "tap button_scan_store_geo_inactive", "tap button1", StoreQrCode }.Concat(actions).ToArray());
        }

        /// <summary>Runs the app in the host on this test's data folder with the actions; what the host printed after the start.</summary>
        private string Run(params string[] actions)
        {
            var start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
            foreach (var argument in new[] { typeof(AndroidHost.Program).Assembly.Location, "--data", _data })
            {
                start.ArgumentList.Add(argument);
            }
            using (var host = Process.Start(start))
            {
                host.StandardInput.Write(string.Join("\n", actions) + "\n");
                host.StandardInput.Close();
                var output = host.StandardOutput.ReadToEndAsync();
                if (!output.Wait(TimeSpan.FromMinutes(3)))
                {
                    host.Kill();
                }
                return output.Result.Substring(output.Result.IndexOf('>') + 1);
            }
        }

        [Fact]
        public void Job01_TheFirstStartShowsTheTourAndContinueLeadsToTheCustomerCard()
        {
            var output = Run("screen", "tap continue_button", "screen");

            Assert.Contains("activity HowToScreenView", output);
            Assert.Contains("activity SetCustomerScreenView", output);
        }

        [Fact]
        public void Job02_AnInvalidCardIsRefusedAndAScannedOneIsKept()
        {
            var output = Run("tap continue_button", "type edittext_customer_card 47x1\\n", "screen", "tap button1",
                "tap button_scan_card", "tap button1", StoreQrCode, "screen", "tap button1", "tap button_scan_card", "scan 4715", "screen");
            Assert.Equal(2, output.Split("title \"Ungültige Kundenkarte\"").Length - 1);
            Assert.Contains("activity TermsAndConditionsScreenView", output);

            output = Run("tap accept_button", "tap drawerButton", "tap \"Einstellungen\"", "screen");
            Assert.Contains("text_customer_card_value \"4715\"", output);
        }

        [Fact]
        public void Job03_DecliningTheTermsLeavesAndAcceptingThemIsKept()
        {
            Assert.EndsWith("activity", Run("tap continue_button", "type edittext_customer_card 4712\\n", "tap decline_button", "screen").Trim());

            Run("tap continue_button", "tap accept_button");
            File.Delete(Path.Combine(_data, "task.json"));
            Assert.Contains("activity SetStoreScreenView", Run("tap continue_button", "screen"));
        }

        [Fact]
        public void Job04_AWrongQrCodeIsRefusedAndTheStoresCodeStartsTheTrip()
        {
            var output = Run("tap continue_button", "type edittext_customer_card 4712\\n", "tap accept_button",
                "tap button_scan_store_geo_inactive", "tap button1", "scan Hello", "screen", "tap button1", "tap button_scan_store_geo_inactive", StoreQrCode, "screen");

            Assert.Contains("title \"Ungültiger QR-Code\"", output);
            Assert.Contains("activity WelcomeScreenView", output);
            Assert.Contains("store_location \"Markt am Ring\"", output);
        }

        [Fact]
        public void Job05_AScannedItemShowsInTheCartAndAnUnknownOneIsNotFound()
        {
            var output = Shop("4712", "tap scan_button", "scan 4000001999996", "screen", "tap button1", "tap scan_button", "scan 4000001000012", "screen");

            Assert.Contains("title \"Artikel nicht hinzugefügt\"", output);
            Assert.Contains("cart_item_description \"1 Milk 1 l\"", output);
            Assert.Contains("totals \"€1,09\"", output);
        }

        [Fact]
        public void Job06_PlusAndMinusChangeTheQuantityAndTheTotals()
        {
            var output = Shop("4712", "tap scan_button", "scan 4000001000012", "tap cart_item_increase", "tap cart_item_increase", "tap cart_item_decrease", "screen");

            Assert.Contains("cart_item_quantity \"2\"", output);
            Assert.Contains("totals \"€2,18\"", output);
        }

        [Fact]
        public void Job07_MinusOnASingleItemRemovesIt()
        {
            var output = Shop("4712", "tap scan_button", "scan 4000001000012", "tap scan_button", "scan 4000001000029", "tap cart_item_decrease", "screen");

            Assert.DoesNotContain("Rye bread", output);
            Assert.Contains("totals \"€1,09\"", output);
        }

        [Fact]
        public void Job08_TheItemDetailsShowTheDescriptionNutritionAndMedia()
        {
            // The details of the milk's line, which is not the one added last.
            var output = Shop("4712", "tap scan_button", "scan 4000001000012", "tap scan_button", "scan 4000001000029", "tap cart_item#0", "tap cart_item_details#0",
                "screen", "tap \"Nährwerte\"", "screen", "tap \"Medien\"", "screen");

            Assert.Contains("description_extra_info \"Contains milk\\n\"", output);
            Assert.Contains("nutrition_text \"Energy 64 kcal per 100 ml\"", output);
            Assert.Contains("- \"[image 32x32]\"", output);
        }

        [Fact]
        public void Job09_TheCustomersCouponsAreListedAndOneIsDeactivatedAndActivatedAgain()
        {
            // The basket activates the customer's coupons when it starts.
            var output = Shop("4713", "tap coupons_button", "tap \"Brot -20 %\"", "tap coupon_deactivate_button", "screen",
                "tap coupon_activate_button", "screen", "tap back_button", "screen");

            var deactivated = output.Substring(output.IndexOf("> tap coupon_deactivate_button"));
            var activated = deactivated.Substring(deactivated.IndexOf("> tap coupon_activate_button"));
            Assert.Contains("coupon_deactivate_button \"Deactivate\" (gone)", deactivated.Substring(0, deactivated.Length - activated.Length));
            Assert.Contains("coupon_activate_button \"Activate\" (gone)", activated);
            Assert.Contains("coupon_item_title \"Doppelte Punkte\"", activated);
        }

        [Fact]
        public void Job10_TheCheckoutsBarcodeEndsTheTripAndAFailedFinishSaysSo()
        {
            var output = Shop("4711", "tap scan_button", "scan 4000001000012", "tap eot_button", "tap continue_eot_button", "scan 9900000000097", "screen",
                "tap button1", "tap continue_eot_button", "scan 9900000000011", "screen");

            Assert.Contains("title \"Abschluss fehlgeschlagen\"", output);
            Assert.Contains("activity EndOfTripScreenView", output);
        }

        [Fact]
        public void Job11_ARescanShowsItsQrCodeAndTheNextTripStartsEmpty()
        {
            var output = Shop("4712", "tap scan_button", "scan 4000001000012", "tap eot_button", "tap continue_eot_button", "scan 9900000000011", "screen",
                "tap close_button", "tap button_scan_store_geo_inactive", StoreQrCode, "tap scan_button", "scan 4000001000029", "screen");

            Assert.Contains("activity RescanScreenView", output);
            Assert.Contains("rescan_qr_code \"[image 800x800]\"", output);
            Assert.Contains("totals \"€2,49\"", output);
        }

        [Fact]
        public void Job12_AFullCrateOfAnItemThatNeedsPackagingIsAddedWithItsDeposit()
        {
            // The basket holds the customer's coupons before the water is scanned.
            var output = Shop("4713", "tap scan_button", "scan 4000001000067", "screen", "tap full_crate_button", "tap ok_button", "screen");

            Assert.Contains("product_name \"Sparkling mineral water", output);
            Assert.Contains("cart_item_description \"12 Mineral water 0.7 l\"", output);
            Assert.Contains("cart_item_deposit \"Pfand: €3,30\"", output);
            Assert.Contains("totals \"€10,38\"", output);
        }

        [Fact]
        public void Job13_AnAgeRestrictedItemShowsTheAgeNotice()
        {
            var output = Shop("4712", "tap scan_button", "scan 4000001000043", "screen");

            Assert.Contains("message \"Dieser Artikel darf erst ab 16 Jahren verkauft werden.", output);
        }

        [Fact]
        public void Job14_SettingsShowAndReplaceTheStoreDataChangeTheCardAndClearTheData()
        {
            var output = Run("tap continue_button", "type edittext_customer_card 4712\\n", "tap accept_button", "tap drawerButton", "tap \"Einstellungen\"",
                "tap settings_current_endpoint", "tap currentStoreDataLinkText", "tap button1", $"scan ServerUri={_server.PluginUri}\\nStoreNumber=99", "screen", "tap back_button",
                "tap linearlayout_customer_card", "type edittext_customer_card 4713\\n", "screen", "tap settings_clear_app_data", "tap button1", "screen");

            Assert.Contains("tv_current_data_store_number \"99\"", output);
            Assert.Contains("text_customer_card_value \"4713\"", output);
            Assert.Contains("activity SetCustomerScreenView", output);
        }

        [Fact]
        public void Job14_ClearingTheDataForgetsACardKeptInSecureStorage()
        {
            Directory.CreateDirectory(Path.Combine(_data, "files"));
            File.WriteAllText(Path.Combine(_data, "files", "securestorage.json"), "{\"CustomerId\":\"4711\"}");
            var output = Run("tap continue_button", "tap accept_button", "tap drawerButton", "tap \"Einstellungen\"", "tap settings_clear_app_data", "tap button1", "screen");

            Assert.Contains("edittext_customer_card \"Kartennummer\"", output);
        }

        [Fact]
        public void Job15_TheTextsFollowTheChosenLanguage()
        {
            var output = Run("tap continue_button", "type edittext_customer_card 4712\\n", "tap accept_button", "tap drawerButton", "tap \"Einstellungen\"",
                "tap settings_language", "tap languageEN", "tap close_button", "tap drawerButton", "tap \"Einstellungen\"", "screen",
                "tap settings_language", "tap languageDE", "tap close_button", "tap drawerButton", "tap \"Einstellungen\"", "screen");

            Assert.Contains("text_header_title \"Settings\"", output);
            Assert.EndsWith("text_header_title \"Einstellungen\"", output.Split("\n").Last(line => line.Contains("text_header_title")).Trim());
        }

        [Fact]
        public void Job16_AboutTermsAndDataProtectionCanBeRead()
        {
            var output = Run("tap continue_button", "type edittext_customer_card 4712\\n", "tap accept_button",
                "tap drawerButton", "tap \"Über MyScan\"", "screen", "tap about_close_button",
                "tap drawerButton", "tap \"Nutzungsbedingungen\"", "screen", "tap close_button",
                "tap drawerButton", "tap \"Datenschutz\"", "screen");

            Assert.Contains("app_version \"Version 4.0.1/1\"", output);
            Assert.Contains("activity TermsAndConditionsMenuScreenView", output);
            Assert.Contains("activity TermsAndConditionsDataProtectionScreenView", output);
        }

        [Fact]
        public void Job17_TheDiagnosticBarcodesShowTheAppInformationAndWhereTheLogGoes()
        {
            var output = Shop("4712", "tap scan_button", "scan ShowAppInfo", "screen", "tap button1", "tap scan_button", "scan WriteLogcat", "screen");

            Assert.Contains("title \"App-Informationen\"", output);
            Assert.Contains("Kundenkarte: 4712", output);
            Assert.Contains($"message \"Das Protokoll wurde gespeichert unter: {_data}", output);
        }

        [Fact]
        public void Job18_TheMediaOfTheFinishedBasketIsShown()
        {
            var output = Shop("4711", "tap scan_button", "scan 4000001000029", "tap eot_button", "tap continue_eot_button", "scan 9900000000011", "screen");

            Assert.Contains("dialog ImageViewerDialog", output);
        }

        [Fact]
        public void Job19_AStartAfterTheAppWasEndedMidTripResumesTheTrip()
        {
            // Ended on the packaging popup, which closes itself when it is restored.
            Shop("4712", "tap scan_button", "scan 4000001000012", "tap scan_button", "scan 4000001000067", "quit");

            var output = Run("tap scan_button", "scan 4000001000029", "screen");
            Assert.Contains("cart_item_description \"1 Milk 1 l\"", output);
            Assert.Contains("totals \"€3,58\"", output);
        }

        [Fact]
        public void Job20_TheCameraPermissionIsAskedAndARefusalIsHandled()
        {
            var output = Run("tap continue_button", "type edittext_customer_card 4712\\n", "tap accept_button", "tap button_scan_store_geo_inactive", "screen", "tap button2", "screen");

            Assert.Contains("dialog PermissionDialog", output);
            Assert.Contains("title \"Kamerazugriff verweigert\"", output);
        }
    }
}
