using System;
using Velrenia.MyScan.Shared.Enums;

namespace Velrenia.MyScan.Shared
{
    public class AppConstants
    {
        public const string ShowAppInfo = "ShowAppInfo";
        public const string WriteLogcat = "WriteLogcat";
        public const string AppIsReloaded = "AppIsReloaded";
        public const string DefaultServiceURL = "https://selfscan-server.example:8295/SelfscanEnginePlugin";
        public const string DefaultServerCertificateThumbprint = "d50c7d622a0dfbfdd4515010376387a1c79f3e74";

        public const string DefaultAuthenticationUser = "selfscan";
        public static readonly Languages DefaultApplicationLanguage = Languages.de;


        public static readonly double IdentifyTimeoutIntervalMiliseconds = TimeSpan.FromSeconds(30).TotalMilliseconds;
        public static readonly double TakeMeChangeScreenIntervalMiliseconds = TimeSpan.FromMilliseconds(500).TotalMilliseconds;
        public static readonly double IdentifyShowEnterPinIntervalMiliseconds = TimeSpan.FromSeconds(5).TotalMilliseconds;

        /// <summary>
        /// The name of the folder that contains the translations folder
        /// </summary>
        public static readonly string RootFolderForResources = "Translations";

        /// <summary>
        /// General namespace for settings
        /// </summary>
        public static readonly String GeneralNamespace = "MyScan";

       
        /// <summary>
        /// Settings key for maximum number of items per ticket
        /// </summary>
        public static readonly string MaxItemsPerTicket = "MAXITEMSPERTICKET";

        /// <summary>
        /// Default value for maximum number of items per ticket
        /// </summary>
        public static readonly int MaxItemsPerTicketDefaultValue = 0;

        /// <summary>
        /// Settings key for multipack maximum value
        /// </summary>
        public static readonly string MaxValueItemsSelectionSpinner = "MAXVALUEITEMSELECTIONSPINNER";

        /// <summary>
        /// Default value for maximum value on multipack spinner
        /// </summary>
        public static readonly int MaxValueItemsSelectionSpinnerDefaultValue = 30;

        public static readonly string SuppressAgeLimitationMessages = "SUPPRESS_AGELIMITATION_MESSAGES";

        public static readonly bool SuppressAgeLimitationMessagesDefaultValue = true;

        /// <summary>
        /// The default authentication password
        /// </summary>
        public static readonly string DefaultAuthenticationPassword = "<DEFAULT_AUTHENTICATION_PASSWORD>";

        /// <summary>
        /// The default maximum value for single bottles quantity
        /// </summary>
        public static readonly int SingleBottlesQuantityMaxValue = 99;

        /// <summary>
        /// The default maximum value for multipack spinner quantity
        /// </summary>
        public static readonly int MultipackSpinnerQuantityMaxValue = 99;

        /// <summary>
        /// The key for SOAP endpoint on QR
        /// </summary>
        public static readonly string QRSoapEndPointKey = "SoapEndPoint";


        /// <summary>
        /// The key for server uri on QR
        /// </summary>
        public static readonly string QRServerUriKey = "ServerUri";

        /// <summary>
        /// The key for store number on QR
        /// </summary>
        public static readonly string QRStoreNumberKey = "StoreNumber";

        /// <summary>
        /// The key for authentication type on QR
        /// </summary>
        public static readonly string QRAuthenticationTypeKey = "AuthenticationType";

        /// <summary>
        /// The key for authentication user on QR
        /// </summary>
        public static readonly string QRAuthenticationUserKey = "AuthenticationUser";

        /// <summary>
        /// The key for authentication password on QR
        /// </summary>
        public static readonly string QRAuthenticationPasswordKey = "AuthenticationPassword";

        /// <summary>
        /// The key for server certificate thumbprint on QR
        /// </summary>
        public static readonly string QRServerCertificateThumbprintKey = "ServerCertificateThumbprint";

        public const int SnackbarLengthIndefinite = -2;

        public const string SendConfigAction = "com.talroto.selfscanner.sendselfscannerconfig";

        public const string StoreNumberExtraName = "storenumber";

        public const string ServerUriExtraName = "soapendpoint";

        public const string TerminalIdExtraName = "terminalid";
    }
}
