/*
 * Supplies the About screen's texts. The header, close label and body come from translations, and
 * the body is chosen by whether the session marks the device as an enterprise device. Name and
 * version come from the injected application information. When the view disappears, it records its
 * own type in the session as the previous view model.
 */
using System;
using MvvmCross.Commands;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.Translations;

namespace Velrenia.MyScan.Shared.ViewModels
{
    public class AboutScreenViewModel : BaseViewModel
    {
        readonly IApplicationInformation _applicationInformation;
        public IMvxAsyncCommand CloseCommand { get; set; }

        public string HeaderTitle
        {
            get
            {
                return TextSource.GetText(TranslationKeys.AboutScreenTitle);
            }
        }

        public string AppName
        {
            get { return _applicationInformation.AppName; }
        }

        public Version Version
        {
            get { return _applicationInformation.Version; }
        }

        public string AppVersion
        {
            get
            {
                // The translated format receives Major, Minor, Build and the app version code as
                // arguments 0 to 3. For example, version 2.4.1 with code 57 fills those slots with
                // 2, 4, 1 and 57.
                return string.Format(TextSource.GetText(TranslationKeys.AboutVersionFormat),
                    Version.Major, Version.Minor, Version.Build, _applicationInformation.AppVersionCode);
            }
        }

        public string AboutContent
        {
            get
            {
                return Session.Instance.IsEnterpriseDevice ? TextSource.GetText(TranslationKeys.AboutContentSelfscanner) : TextSource.GetText(TranslationKeys.AboutContent); ;
            }
        }

        public string CloseButtonText
        {
            get
            {
                return TextSource.GetText(TranslationKeys.GenericCloseMessage);
            }
        }

        public AboutScreenViewModel(IApplicationInformation applicationInformation, IUIFlowService uiFlowService) : base(uiFlowService)
        {
            _applicationInformation = applicationInformation;
        }
        public override void ViewDisappearing()
        {
            // Recorded before the base handling runs, so later readers of PreviousViewModel see
            // this screen's type.
            Session.Instance.PreviousViewModel = this.GetType();
            base.ViewDisappearing();
        }
    }
}
