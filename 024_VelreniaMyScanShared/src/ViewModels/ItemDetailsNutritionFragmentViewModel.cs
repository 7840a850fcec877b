/*
 * Exposes the session's selected item's nutritional information as a bindable string, loaded once
 * at construction and announced to bindings on every set.
 */
using Velrenia.MyScan.Shared.Services;

namespace Velrenia.MyScan.Shared.ViewModels
{
    public class ItemDetailsNutritionFragmentViewModel : BaseViewModel
    {
        private string _nutrition;

        public ItemDetailsNutritionFragmentViewModel(IUIFlowService uiFlowService) : base(uiFlowService)
        {
            LoadNutritionInfo();
        }

        public void LoadNutritionInfo()
        {
            var selectedItem = Session.Instance.GetSelectedItem();
            // With no selected item or no additional info, Nutrition keeps its previous value
            // (null on first load) instead of being cleared.
            if (selectedItem?.AdditionalItemInfo != null)
            {
                Nutrition = selectedItem.AdditionalItemInfo.NutritionalInformation;
            }
        }

        public string Nutrition
        {
            get { return _nutrition; }
            set
            {
                _nutrition = value;
                RaisePropertyChanged(() => Nutrition);
            }
        }
    }
}
