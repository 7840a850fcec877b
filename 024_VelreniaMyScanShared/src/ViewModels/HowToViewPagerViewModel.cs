using Velrenia.MyScan.Shared.Services;

namespace Velrenia.MyScan.Shared.ViewModels
{
    public class HowToViewPagerViewModel : BaseViewModel
    {
        /// <summary>
        /// Initializes a new instance of the HowToViewPagerViewModel class.
        /// </summary>
        public HowToViewPagerViewModel(IUIFlowService uiFlowService) : base(uiFlowService) { }
    }
}
