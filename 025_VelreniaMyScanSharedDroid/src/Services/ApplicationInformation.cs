/*
 * Reports the running app's identity, version, device and session details through one object, and
 * computes most of them fresh on each read. Package data is captured once in the constructor from
 * the application context. Device fields come from Android's Build class, and session values are
 * forwarded from the shared Session singleton. A set of scanner and barcode settings are fixed
 * strings. Three scanner version strings are the only mutable state: they start null and hold
 * whatever a caller last assigned.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Velrenia.MyScan.Core.AppEngine;
using Velrenia.MyScan.Core.Selfscan.ProgramParameters;
using Velrenia.MyScan.Shared.Droid.Utils;
using Velrenia.MyScan.Shared.Services;
using System;

namespace Velrenia.MyScan.Shared.Droid.Services
{
    public class ApplicationInformation : IApplicationInformation
    {
        /// <summary>
        /// Null until a caller assigns EMDKVersion; nothing in this class fills it, and the same
        /// holds for the two fields below.
        /// </summary>
        private string _emdkVersion;
        private string _mxVersion;
        private string _emdkScannerVersion;

        private PackageInfo _appInfo;

        public ApplicationInformation()
        {
            Context context = Application.Context;
            // Package metadata is read once, with no extra flags, so every version property
            // reports the values from construction time for the life of this object.
            _appInfo = context.PackageManager.GetPackageInfo(context.PackageName, 0);
        }

        public Version Version
        {
            get
            {
                // Appends the integer version code as an extra component: version name 3.1.0 and
                // code 42 give 3.1.0.42. The Version constructor throws unless the result has two
                // to four numeric parts, so the version name must be numeric with at most three
                // parts.
                return new Version(_appInfo.VersionName + "." + _appInfo.VersionCode);
            }
        }

        public string AppID
        {
            get
            {
                return _appInfo.PackageName;
            }
        }

        public string AppVersion
        {
            get
            {
                // Human-readable form such as 3.1.0 (42), unlike the dotted form that Version
                // builds.
                return _appInfo.VersionName + " (" + _appInfo.VersionCode + ")";
            }
        }

        public string AppVersionCode
        {
            get
            {
                // Decimal version code as text; HasAppVersionChanged compares a stored value
                // against this string.
                return _appInfo.VersionCode.ToString();
            }
        }

        public string AppName
        {
            get
            {
                // The device check runs on every read, so AppName and AppType always follow its
                // current answer.
                return DeviceHelper.DeviceIsSelfscanner() ? "Pelriro Selfscanner" : "Pelriro";
            }
        }

        public string AppFlavour
        {
            get
            {
                return string.Empty;
            }
        }

        public string AppType
        {
            get
            {
                return DeviceHelper.DeviceIsSelfscanner() ? "self-scanner" : "mobile";
            }
        }

        public string SelfScanSDKVersion
        {
            get
            {
                // Version of the assembly that defines IAppEngine, formatted with four components
                // such as 2.1.0.0.
                return typeof(IAppEngine).Assembly.GetName().Version.ToString(4);
            }
        }

        public string DefaultServiceURL
        {
            get
            {
                return Session.Instance.DefaultServiceURL;
            }
        }

        public string DefaultLanguage
        {
            get
            {
                return Session.Instance.CurrentLanguage.ToString().ToUpper();
            }
        }

        public string BeaconsParameter
        {
            get
            {
                // Apart from BarcodeHandler, the settings from here through
                // BarcodeScannerEngineVersion are constants rather than configuration, and the
                // flags among them are the text true or false.
                return "false";
            }
        }

        public string DefaultScanEngine
        {
            get
            {
                return "Cognex";
            }
        }

        public string SecuredParameterTransfer
        {
            get
            {
                return "true";
            }
        }

        public string EMDKGracefulMode
        {
            get
            {
                return "true";
            }
        }

        public string ReverseItemOrder
        {
            get
            {
                return "false";
            }
        }

        public string RescanBarcodeType
        {
            get
            {
                // Two symbologies joined by a slash; EOTBarcodeType returns the same text.
                return "QR_Code/CODE_128";
            }
        }

        public string EOTBarcodeType
        {
            get
            {
                return "QR_Code/CODE_128";
            }
        }

        public string BarcodeHandler
        {
            get
            {
                // Builds a fresh BarcodeParameters and reports its ConvertUPCAtoEAN13 flag in
                // lower case, for example UPCA -> EAN13: true, so a value set on some other
                // instance does not show here.
                return "UPCA -> EAN13: " + new BarcodeParameters().ConvertUPCAtoEAN13.ToString().ToLower();
            }
        }

        public string BarcodeScannerEngineName
        {
            get
            {
                return "Cognex";
            }
        }

        public string BarcodeScannerEngineVersion
        {
            get
            {
                return "2.2.0.2200";
            }
        }

        public string DeviceAPI
        {
            get
            {
                // SdkInt is a BuildVersionCodes enum value, so ToString returns its member name
                // when one is defined and the bare number otherwise.
                return Build.VERSION.SdkInt.ToString();
            }
        }

        public string Device
        {
            get
            {
                return Build.Device;
            }
        }

        public string Model
        {
            get
            {
                return Build.Model;
            }
        }

        public string Product
        {
            get
            {
                return Build.Product;
            }
        }

        public string SessionServiceURL
        {
            get
            {
                return Session.Instance.ServiceURL;
            }
        }

        public string CustomerCard
        {
            get
            {
                return Session.Instance.CustomerId;
            }
        }

        public string CustomerName
        {
            get
            {
                // Customer name not hanlded in the new SelfScan SDK for this moment
                return "";
            }
        }

        public string SessionStoreNumber
        {
            get
            {
                return Session.Instance.StoreNumber;
            }
        }

        public string SessionStoreName
        {
            get
            {
                return Session.Instance.StoreName;
            }
        }

        public string TMServiceURL
        {
            get
            {
                // Returns the same session value as SessionServiceURL, and TMStoreNumber likewise
                // mirrors SessionStoreNumber.
                return Session.Instance.ServiceURL;
            }
        }

        public string TMStoreNumber
        {
            get
            {
                return Session.Instance.StoreNumber;
            }
        }

        public string TerminalID
        {
            get
            {
                // Throws NullReferenceException while the session has no terminal identification
                // data.
                return Session.Instance.TerminalIdentificationData.TerminalId;
            }
        }

        public string TripIdentifier
        {
            get
            {
                return Session.Instance.BasketId;
            }
        }

        public string EMDKVersion
        {
            get
            {
                return _emdkVersion;
            }
            set
            {
                _emdkVersion = value;
            }
        }

        public string EMDKScannerVersion
        {
            get
            {
                return _emdkScannerVersion;
            }
            set
            {
                _emdkScannerVersion = value;
            }
        }

        public string MXVersion
        {
            get
            {
                return _mxVersion;
            }
            set
            {
                _mxVersion = value;
            }
        }

        public bool HasAppVersionChanged(string oldVersion)
        {
            // A missing stored version counts as a change, so the first run always reports true.
            if (string.IsNullOrEmpty(oldVersion))
            {
                return true;
            }

            // True whenever the stored text differs from the current code: with code 42, "42"
            // gives false and "41" gives true.
            return AppVersionCode.CompareTo(oldVersion) != 0;
        }
    }
}
