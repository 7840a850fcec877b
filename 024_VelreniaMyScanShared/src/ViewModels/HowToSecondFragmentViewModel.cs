/*
 * Supplies the localized title and body text for the second how-to page; both getters query the
 * text source on every read rather than caching a value in a field.
 */
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.Translations;

namespace Velrenia.MyScan.Shared.ViewModels
{
    public class HowToSecondFragmentViewModel : BaseViewModel
    {
        #region Properties
        public string HowToScreenSecondScreenTitle => TextSource.GetText(TranslationKeys.HowToScreenSecondScreenTitle);

        public string HowToScreenSecondScreenText => TextSource.GetText(TranslationKeys.HowToScreenSecondScreenText);
        #endregion

        /// <summary>
        /// Initializes a new instance of the HowToSecondFragmentViewModel class.
        /// </summary>
        public HowToSecondFragmentViewModel(IUIFlowService uiFlowService) : base(uiFlowService) { }
    }
}
