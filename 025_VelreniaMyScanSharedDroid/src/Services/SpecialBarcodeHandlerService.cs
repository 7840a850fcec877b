/*
 * Puts together diagnostic text about the app, device, session and terminal manager, and asks for
 * it to be shown as an alert popup. It does not show anything itself: each method publishes a
 * DisplayAlertPopupMessage on the MvvmCross messenger, and whichever subscriber handles it shows
 * the dialog. Values come from the IApplicationInformation resolved when the service is built.
 * Labels are looked up through a language binder, and several rows appear only on self-scanner
 * devices.
 */
using Velrenia.MyScan.Shared.Messages;
using System;
using Android.OS;
using Android.Widget;
using Android.Text;
using Velrenia.MyScan.Shared.Droid.Utils;
using Velrenia.MyScan.Shared.Services;
using MvvmCross;
using MvvmCross.Localization;
using MvvmCross.Plugin.Messenger;
using Velrenia.MyScan.Shared.Translations;
using Plugin.CurrentActivity;
using Android.App;
using Android.Content;
using Velrenia.MyScan.Core.Settings;

namespace Velrenia.MyScan.Shared.Droid.Services
{
    public class SpecialBarcodeHandlerService : ISpecialBarcodeHandlerService
    {
        /// <summary>
        /// Resolved once, when the instance is created. IApplicationInformation must already be
        /// registered in the IoC container, or construction fails.
        /// </summary>
        readonly IApplicationInformation _appInfo = Mvx.IoCProvider.Resolve<IApplicationInformation>();

        /// <summary>
        /// Resolved from the container on every access, not cached.
        /// </summary>
        protected IMvxMessenger NotificationService => Mvx.IoCProvider.Resolve<IMvxMessenger>();
        /// <summary>
        /// A new binder is created on each access. Keys are looked up under
        /// AppConstants.GeneralNamespace and the type name "Translations".
        /// </summary>
        static IMvxLanguageBinder _textSource => new MvxLanguageBinder(AppConstants.GeneralNamespace, nameof(Translations));

        public void WriteLogcatToSdCard()
        {
            // The path is the external storage root plus a fixed relative path, joined by plain
            // string concatenation.
            string logcatFilePath = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath + "/velrenia/myscan40/filelog.log";

            // The popup text is the translated message immediately followed by the path. The only
            // button is the OK label, and every other argument is left empty.
            NotificationService.Publish(new DisplayAlertPopupMessage(this, new DisplayAlertPopupEventArgs(null, null, _textSource.GetText(TranslationKeys.LogcatDialogTitle), _textSource.GetText(TranslationKeys.LogcatDialogMessage) + logcatFilePath, _textSource.GetText(TranslationKeys.GenericOk), null, null, null, null, false)));
        }

        public void ShowApplicationInformation()
        {
            // Each row below is a bold translated label followed by its value and a NewLine. Each
            // section opens with a large bold heading and usually ends with DoubleNewLine.
            CustomSpannableStringBuilder sb = new CustomSpannableStringBuilder();

            // App section
            sb.AppendBoldLarge(_textSource.GetText(TranslationKeys.ApplicationInformationApp));
            sb.NewLine();
            sb.AppendBold(_textSource.GetText(TranslationKeys.ApplicationInformationAppID)); sb.Append(_appInfo.AppID);
            sb.NewLine();
            sb.AppendBold(_textSource.GetText(TranslationKeys.ApplicationInformationAppVersion)); sb.Append(_appInfo.AppVersion);
            sb.NewLine();
            sb.AppendBold(_textSource.GetText(TranslationKeys.ApplicationInformationAppName)); sb.Append(_appInfo.AppName);
            sb.NewLine();
            sb.AppendBold(_textSource.GetText(TranslationKeys.ApplicationInformationAppFlavour)); sb.Append(_appInfo.AppFlavour);
            sb.NewLine();
            sb.AppendBold(_textSource.GetText(TranslationKeys.ApplicationInformationAppType)); sb.Append(_appInfo.AppType);
            sb.NewLine();
            sb.AppendBold(_textSource.GetText(TranslationKeys.ApplicationInformationSelfscanSDKVersion)); sb.Append(_appInfo.SelfScanSDKVersion);
            sb.DoubleNewLine();

            // Flavour Config

            sb.AppendBoldLarge(_textSource.GetText(TranslationKeys.ApplicationInformationFlavourConfig));
            sb.NewLine();
            // A null or empty URL is shown as the translated "not set" text instead of a blank
            // value.
            sb.AppendBold(_textSource.GetText(TranslationKeys.ApplicationInformationDefaultServiceURL)); sb.Append(_appInfo.DefaultServiceURL == "" || _appInfo.DefaultServiceURL == null ? _textSource.GetText(TranslationKeys.ApplicationInformationNotSet) : _appInfo.DefaultServiceURL);
            sb.NewLine();
            sb.AppendBold(_textSource.GetText(TranslationKeys.ApplicationInformationDefaultLanguage)); sb.Append(_appInfo.DefaultLanguage);
            sb.NewLine();
            // The default scan engine row appears only when the device is not a self-scanner.
            // DeviceIsSelfscanner is asked again for each conditional block below.
            if (!DeviceHelper.DeviceIsSelfscanner())
            {
                sb.AppendBold(_textSource.GetText(TranslationKeys.ApplicationInformationDefaultScanEngine)); sb.Append(_appInfo.DefaultScanEngine);
                sb.NewLine();
            }

            sb.AppendBold(_textSource.GetText(TranslationKeys.ApplicationInformationSecuredParamTransfer)); sb.Append(_appInfo.SecuredParameterTransfer);
            sb.NewLine();
            sb.AppendBold(_textSource.GetText(TranslationKeys.ApplicationInformationEmdkMode)); sb.Append(_appInfo.EMDKGracefulMode);
            sb.NewLine();
            sb.AppendBold(_textSource.GetText(TranslationKeys.ApplicationInformationReverseItemOrder)); sb.Append(_appInfo.ReverseItemOrder);
            sb.NewLine();
            sb.AppendBold(_textSource.GetText(TranslationKeys.ApplicationInformationRescanBarcodeType)); sb.Append(_appInfo.RescanBarcodeType);
            sb.NewLine();
            sb.AppendBold(_textSource.GetText(TranslationKeys.ApplicationInformationEOTBarcodeType)); sb.Append(_appInfo.EOTBarcodeType);
            sb.NewLine();
            sb.AppendBold(_textSource.GetText(TranslationKeys.ApplicationInformationBarcodeHandler)); sb.Append(_appInfo.BarcodeHandler);
            sb.DoubleNewLine();


            // scanEngine section
            if (!DeviceHelper.DeviceIsSelfscanner())
            {
                // This section, shown only on devices that are not self-scanners, ends with a
                // single NewLine. The device section therefore follows it without a blank line.
                sb.AppendBoldLarge(_textSource.GetText(TranslationKeys.ApplicationInformationActiveScanEngine));
                sb.NewLine();
                sb.AppendBold(_textSource.GetText(TranslationKeys.ApplicationInformationActiveScanEngineName)); sb.Append(_appInfo.BarcodeScannerEngineName);
                sb.NewLine();
                sb.AppendBold(_textSource.GetText(TranslationKeys.ApplicationInformationVersion)); sb.Append(_appInfo.BarcodeScannerEngineVersion);
                sb.NewLine();
            }

            // device section
            sb.AppendBoldLarge(_textSource.GetText(TranslationKeys.ApplicationInformationDeviceTitle));
            sb.NewLine();
            sb.AppendBold(_textSource.GetText(TranslationKeys.ApplicationInformationAndroidApi)); sb.Append(_appInfo.DeviceAPI);
            sb.NewLine();
            sb.AppendBold(_textSource.GetText(TranslationKeys.ApplicationInformationDevice)); sb.Append(_appInfo.Device);
            sb.NewLine();
            sb.AppendBold(_textSource.GetText(TranslationKeys.ApplicationInformationModel)); sb.Append(_appInfo.Model);
            sb.NewLine();
            sb.AppendBold(_textSource.GetText(TranslationKeys.ApplicationInformationProduct)); sb.Append(_appInfo.Product);
            sb.NewLine();

            // EMDK, MX and scanner versions are listed only on self-scanners. Each one falls back
            // to "not set" when null or empty.
            if (DeviceHelper.DeviceIsSelfscanner())
            {
                sb.AppendBold(_textSource.GetText(TranslationKeys.ApplicationInformationEmdkVersion)); sb.Append(_appInfo.EMDKVersion == null || _appInfo.EMDKVersion == "" ? _textSource.GetText(TranslationKeys.ApplicationInformationNotSet) : _appInfo.EMDKVersion);
                sb.NewLine();

                sb.AppendBold(_textSource.GetText(TranslationKeys.ApplicationInformationMXVersion)); sb.Append(_appInfo.MXVersion == null || _appInfo.MXVersion == "" ? _textSource.GetText(TranslationKeys.ApplicationInformationNotSet) : _appInfo.MXVersion);
                sb.NewLine();

                // This label is a literal, not a translation key, so it stays the same in every
                // language.
                sb.AppendBold("Scanner version: "); sb.Append(_appInfo.EMDKScannerVersion == null || _appInfo.EMDKScannerVersion == "" ? _textSource.GetText(TranslationKeys.ApplicationInformationNotSet) : _appInfo.EMDKScannerVersion);
                sb.NewLine();
            }

            // session section
            sb.NewLine();
            // The extra NewLine before this heading adds a blank line, because the device section
            // ends with only a single NewLine.
            sb.AppendBoldLarge(_textSource.GetText(TranslationKeys.ApplicationInformationSession));
            sb.NewLine();
            // Session values use the same null-or-empty check, falling back to "not set".
            sb.AppendBold(_textSource.GetText(TranslationKeys.ApplicationInformationServiceURL)); sb.Append(_appInfo.SessionServiceURL == null ||  _appInfo.SessionServiceURL == "" ? _textSource.GetText(TranslationKeys.ApplicationInformationNotSet) : _appInfo.SessionServiceURL);
            sb.NewLine();
            sb.AppendBold(_textSource.GetText(TranslationKeys.ApplicationInformationBarcodeCustomerCard)); sb.Append(_appInfo.CustomerCard == null ||  _appInfo.CustomerCard == "" ? _textSource.GetText(TranslationKeys.ApplicationInformationNotSet) : _appInfo.CustomerCard);
            sb.NewLine();
            sb.AppendBold(_textSource.GetText(TranslationKeys.ApplicationInformationCustomerName)); sb.Append(_appInfo.CustomerName == null || _appInfo.CustomerName == "" ? _textSource.GetText(TranslationKeys.ApplicationInformationNotSet) : _appInfo.CustomerName);
            sb.NewLine();
            sb.AppendBold(_textSource.GetText(TranslationKeys.ApplicationInformationStoreNumber)); sb.Append(_appInfo.SessionStoreNumber == null || _appInfo.SessionStoreNumber == "" ? _textSource.GetText(TranslationKeys.ApplicationInformationNotSet) : _appInfo.SessionStoreNumber);
            sb.NewLine();
            sb.AppendBold(_textSource.GetText(TranslationKeys.ApplicationInformationStoreName)); sb.Append(_appInfo.SessionStoreName == null ||  _appInfo.SessionStoreName == "" ? _textSource.GetText(TranslationKeys.ApplicationInformationNotSet) : _appInfo.SessionStoreName);
            sb.DoubleNewLine();

            // TM section
            sb.AppendBoldLarge(_textSource.GetText(TranslationKeys.ApplicationInformationTerminalManager));
            sb.NewLine();
            sb.AppendBold(_textSource.GetText(TranslationKeys.ApplicationInformationServiceURL)); sb.Append(_appInfo.TMServiceURL == null ||  _appInfo.TMServiceURL == "" ? _textSource.GetText(TranslationKeys.ApplicationInformationNotSet) : _appInfo.TMServiceURL);
            sb.NewLine();
            sb.AppendBold(_textSource.GetText(TranslationKeys.ApplicationInformationStoreNumber)); sb.Append(_appInfo.TMStoreNumber == null ||  _appInfo.TMStoreNumber == "" ? _textSource.GetText(TranslationKeys.ApplicationInformationNotSet) : _appInfo.TMStoreNumber);
            sb.NewLine();
            // The terminal ID row appears only on self-scanners. It is the last row, so the text
            // ends with a NewLine.
            if (DeviceHelper.DeviceIsSelfscanner())
            {
                sb.AppendBold(_textSource.GetText(TranslationKeys.ApplicationInformationTerminalID)); sb.Append(_appInfo.TerminalID == null || _appInfo.TerminalID == "" ? _textSource.GetText(TranslationKeys.ApplicationInformationNotSet) : _appInfo.TerminalID);
                sb.NewLine();
            }

            // The built text is turned into a string for the popup, which offers only an OK
            // button.
            NotificationService.Publish(new DisplayAlertPopupMessage(this, new DisplayAlertPopupEventArgs(null, null, _textSource.GetText(TranslationKeys.ApplicationInformationPopupTitle), sb.GetSpannableStringBuilder().ToString(), _textSource.GetText(TranslationKeys.GenericOk), null, null, null, null, false)));
        }

        public object GetApplicationInformation()
        {
            return null;
        }
    }
}
