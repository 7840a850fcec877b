/*
 * Read-only description of the running app, its build, its device and scanner environment, and the
 * current session, store, terminal and trip. Every member is a string except Version and the
 * method. Defaults such as DefaultServiceURL and DefaultLanguage are also strings, so callers have
 * to parse or interpret them. The three EMDK and MX version properties are the only ones with
 * setters, so they can be filled in after construction.
 */
using System;

namespace Velrenia.MyScan.Shared.Services
{
    public interface IApplicationInformation
    {
        string AppID { get; }
        string AppVersion { get; }

        string AppVersionCode { get; }

        Version Version { get; }

        string AppName { get; }

        string AppFlavour { get; }

        string AppType { get; }

        string SelfScanSDKVersion { get; }

        string DefaultServiceURL { get; }

        string DefaultLanguage { get; }

        string DefaultScanEngine { get; }

        string SecuredParameterTransfer { get; }

        string EMDKGracefulMode { get; }

        string ReverseItemOrder { get; }

        string RescanBarcodeType { get; }

        string EOTBarcodeType { get; }

        string BarcodeHandler { get; }

        string BarcodeScannerEngineName { get; }

        string BarcodeScannerEngineVersion { get; }

        string DeviceAPI { get; }

        string Device { get; }

        string Model { get; }

        string Product { get; }

        string EMDKVersion { get; set; }

        string MXVersion { get; set; }

        string EMDKScannerVersion { get; set; }

        string SessionServiceURL { get; }

        string CustomerCard { get; }

        string CustomerName { get; }

        string SessionStoreNumber { get; }

        string SessionStoreName { get; }

        string TMServiceURL { get; }

        string TMStoreNumber { get; }

        string TerminalID { get; }

        string TripIdentifier { get; }

        /// <summary>
        /// Takes an older version string and returns a bool; the implementation decides what counts
        /// as a change.
        /// </summary>
        bool HasAppVersionChanged(string oldVersion);
    }
}
