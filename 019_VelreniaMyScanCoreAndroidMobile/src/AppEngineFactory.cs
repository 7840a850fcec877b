/*
 * Builds the Android mobile app engine. Create first logs scanner, device, assembly and settings
 * details at Information level, then passes the scanner, logger, settings and optional position
 * service to the shared engine factory with the Android device type. Because logging runs first,
 * the startup details are recorded even if engine creation then fails.
 */
using Velrenia.BarcodeScanner;
using Velrenia.IndoorPositioning.Positioning;
using Velrenia.Logging;
using Velrenia.MyScan.Core.Mobile.AppEngine;
using Velrenia.MyScan.Core.Mobile.Settings;
using System.Reflection;

namespace Velrenia.MyScan.Core.Android.Mobile
{
    public static class AppEngineFactory
    {
        public static IMobileAppEngine Create(IMobileBarcodeScanner barcodeScanner, ILogWriter logWriter, MobileSettings settings, IPositionService positionService = null)
        {
            // Reads settings.Store.Id, so a null settings or Store throws here, before anything is
            // logged.
            LogStartupInfo(barcodeScanner, logWriter, settings.ServerUri, settings.Store.Id);

            return MobileAppEngineFactory.Create(barcodeScanner, logWriter, MobileDeviceType.Android, settings, positionService);
        }

        private static void LogStartupInfo(
            IMobileBarcodeScanner barcodeScanner, ILogWriter logWriter, string serverUri, string storeNumber)
        {
            // Fetched once and reused for both the name and the version lines.
            BarcodeScannerInformation barcodeScannerInformation = barcodeScanner.GetBarcodeScannerInformation();
            logWriter.Write(
                "Barcode scanner name: " + barcodeScannerInformation.BarcodeScannerName, LogLevel.Information);
            logWriter.Write(
                "Barcode scanner version: " + barcodeScannerInformation.BarcodeScannerVersion, LogLevel.Information);
            logWriter.Write(
                "Android version: " + global::Android.OS.Build.VERSION.Release, LogLevel.Information);
            logWriter.Write(
                "Device Type: " + global::Android.OS.Build.Model, LogLevel.Information);
            logWriter.Write(
                "MyScan version: " + Assembly.GetExecutingAssembly().GetName().Version.ToString(4), LogLevel.Information);
            logWriter.Write("Settings: ServerUri - " + serverUri + "; Store Number - " + storeNumber, LogLevel.Information);
        }
    }
}
