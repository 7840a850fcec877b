using System.Collections.ObjectModel;
using MvvmCross.Commands;
using Velrenia.MyScan.Mobile.Converters;
using Velrenia.MyScan.Shared;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.ViewModels;

namespace Velrenia.MyScan.Mobile.ViewModels
{
    /// <summary>
    /// The extra tab of the item details: the selected item's advertisements, two a row.
    /// </summary>
    public class ItemDetailsExtraViewModel : BaseViewModel
    {
        public ItemDetailsExtraViewModel(IUIFlowService uiFlowService) : base(uiFlowService)
        {
            Items = AdvertisementsToExtraItemConverter.ConvertSourceList(Session.Instance.GetSelectedItem()?.AdditionalItemInfo.Advertisements, DisplayAdvertisementCommand);
        }

        public IMvxAsyncCommand<AdvertisementArgs> DisplayAdvertisementCommand { get; set; }

        public ObservableCollection<ItemDetailsExtraTableItemViewModel> Items { get; }
    }
}
