/*
 * Supplies the localized title and body text for the first how-to page; both getters look the text
 * up through the text source each time a binding reads them.
 */
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.Translations;

namespace Velrenia.MyScan.Shared.ViewModels
{
    public class HowToFirstFragmentViewModel : BaseViewModel
    {
        #region Properties
        public string HowToScreenFirstScreenTitle => TextSource.GetText(TranslationKeys.HowToScreenFirstScreenTitle);

        public string HowToScreenFirstScreenText => TextSource.GetText(TranslationKeys.HowToScreenFirstScreenText);
        #endregion

        public HowToFirstFragmentViewModel(IUIFlowService uiFlowService) : base(uiFlowService) { }
    }
}
