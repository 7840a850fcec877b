/*
 * Wraps plain models in list-item view models of a type the caller chooses, and can also attach
 * select and delete callbacks to each one. Each list overload maps every model through the
 * matching single-item overload, so both paths set Model the same way.
 */
using System.Collections.Generic;
using System.Linq;
using Velrenia.MyScan.Shared.ViewModels;

namespace Velrenia.MyScan.Shared.Converters
{
    public static class ListItemModelToListItemViewModelConvertor
    {
        public static IEnumerable<TViewModel> ConvertSourceList<TModel, TViewModel>(IEnumerable<TModel> models)
            where TViewModel : BaseListItemViewModel<TModel>, new()
        {
            // A null source gives an empty array instead of null. Select is deferred, so each time
            // the result is enumerated it builds new view model instances.
            return models?.Select(model => ConvertSourceListItem<TModel, TViewModel>(model)) ?? new TViewModel[0];
        }

        public static IEnumerable<TViewModel> ConvertSourceList<TModel, TViewModel>(IEnumerable<TModel> models, System.Action<BaseListItemViewModel<TModel>> selectItemAction, System.Action<BaseListItemViewModel<TModel>> deleteItemAction)
            where TViewModel : BaseListItemViewModel<TModel>, new()
        {
            return models?.Select(model => ConvertSourceListItem<TModel, TViewModel>(model, selectItemAction, deleteItemAction)) ?? new TViewModel[0];
        }

        public static TViewModel ConvertSourceListItem<TModel, TViewModel> (TModel model)
            where TViewModel : BaseListItemViewModel<TModel>, new()
        {
            // The new() constraint lets the view model be created here without arguments, and
            // Model is set only after that.
            var viewItem = new TViewModel();
            viewItem.Model = model;
            return viewItem;
        }

        public static TViewModel ConvertSourceListItem<TModel, TViewModel>(TModel model, System.Action<BaseListItemViewModel<TModel>> selectItemAction, System.Action<BaseListItemViewModel<TModel>> deleteItemAction)
            where TViewModel : BaseListItemViewModel<TModel>, new()
        {
            var viewItem = new TViewModel();
            viewItem.Model = model;
            viewItem.SelectItemAction = selectItemAction;
            viewItem.DeleteItemAction = deleteItemAction;

            return viewItem;
        }
    }
}
