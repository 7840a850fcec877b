/*
 * Exposes one localized string for the item details extra tab, read from the text source on each
 * access.
 */
using MvvmCross.Commands;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.Translations;

namespace Velrenia.MyScan.Shared.ViewModels
{
    public class ItemDetailsExtraFragmentViewModel : BaseViewModel
    {
        public string Extra => TextSource.GetText(TranslationKeys.ItemExtraTabNoMediaAvailable);

        public ItemDetailsExtraFragmentViewModel(IUIFlowService uiFlowService) : base(uiFlowService) { }
    }
}
