/*
 * Supplies the localized title and body text for the third how-to page, with each getter looking
 * the text up through the text source on every read instead of storing it.
 */
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.Translations;

namespace Velrenia.MyScan.Shared.ViewModels
{
    public class HowToThirdFragmentViewModel : BaseViewModel
    {
        #region Properties
        public string HowToScreenThirdScreenTitle => TextSource.GetText(TranslationKeys.HowToScreenThirdScreenTitle);

        public string HowToScreenThirdScreenText => TextSource.GetText(TranslationKeys.HowToScreenThirdScreenText);
        #endregion

        /// <summary>
        /// Initializes a new instance of the HowToThirdFragmentViewModel class.
        /// </summary>
        public HowToThirdFragmentViewModel(IUIFlowService uiFlowService) : base(uiFlowService) { }
    }
}
