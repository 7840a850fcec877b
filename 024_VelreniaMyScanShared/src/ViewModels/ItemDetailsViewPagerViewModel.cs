/*
 * Backs an item-details pager: it keeps the item-added arguments passed in Prepare, answers
 * whether the session's currently selected item has nutrition data or image/video advertisements,
 * and hands out a freshly loaded description page view model prepared with those same arguments.
 * The two selection flags read the session on every access rather than caching a result.
 */
using System;
using System.Linq;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.MyPromo;
using Velrenia.MyScan.Shared.Models;
using Velrenia.MyScan.Shared.Services;
using MvvmCross.ViewModels;

namespace Velrenia.MyScan.Shared.ViewModels
{
    public class ItemDetailsViewPagerViewModel : BaseViewModel,
        IMvxViewModel<ItemAddedEventArgs>
    {
        public bool SelectedItemHasNutrition
        {
            get
            {
                var selectedItem = Session.Instance.GetSelectedItem();

                // True only when the nutrition array exists and has at least one element; a
                // missing item, missing extra info or null array all give false.
                return selectedItem?.AdditionalItemInfo?.NutritionalInformation != null ? selectedItem.AdditionalItemInfo.NutritionalInformation.Length > 0 : false;
            }
        }

        public bool SelectedItemHasMedia
        {
            get
            {
                var selectedItem = Session.Instance.GetSelectedItem();

                return selectedItem?.AdditionalItemInfo?.Advertisements != null ? selectedItem.AdditionalItemInfo.Advertisements.Any(a => a.Media.Type == AdvertisementMediaType.Video || a.Media.Type == AdvertisementMediaType.Image) : false;
            }
        }

        private ItemAddedEventArgs _addedItemArgs;

        public ItemDetailsDescriptionFragmentViewModel DescriptionFragmentViewModel
        {
            get
            {
                // Each read loads and prepares a new view model, so Prepare must have run first or
                // the page receives null arguments.
                var descriptionViewModel = ViewModelLoader.LoadViewModel(new MvxViewModelRequest<ItemDetailsDescriptionFragmentViewModel>(), null, null) as ItemDetailsDescriptionFragmentViewModel;
                descriptionViewModel.Prepare(_addedItemArgs);
                return descriptionViewModel;
            }
        }

        public IMvxViewModelLoader ViewModelLoader { get; }

        public ItemAddedEventArgs ItemAddedEventArgs => _addedItemArgs;

        public ItemDetailsViewPagerViewModel(IUIFlowService uiFlowService, IMvxViewModelLoader viewModelLoader) : base(uiFlowService)
        {
            ViewModelLoader = viewModelLoader;
        }
        public void Prepare(ItemAddedEventArgs parameter)
        {
            _addedItemArgs = parameter;
        }
    }
}
