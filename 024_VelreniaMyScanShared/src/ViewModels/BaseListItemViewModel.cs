/*
 * Base view model for one list row that wraps a model of type TModel. Setting Model stores the
 * value, calls the OnModelChanged hook, then raises change for all properties. The select and
 * delete callbacks are supplied from outside and receive the row itself.
 */
using System;
using Velrenia.MyScan.Shared.Services;

namespace Velrenia.MyScan.Shared.ViewModels
{
    public class BaseListItemViewModel<TModel> : BaseViewModel
    {
        TModel _model;

        public Action<BaseListItemViewModel<TModel>> SelectItemAction { get; set; }

        public Action<BaseListItemViewModel<TModel>> DeleteItemAction { get; set; }

        public TModel Model
        {
            get => _model;
            set
            {
                _model = value;
                OnModelChanged(value);
                RaiseAllPropertiesChanged();
            }
        }

        public BaseListItemViewModel(IUIFlowService uiFlowService) : base(uiFlowService)
        {
        }

        /// <summary>
        /// Runs before RaiseAllPropertiesChanged, so an override can update derived state before
        /// bindings read it again.
        /// </summary>
        protected virtual void OnModelChanged(TModel value)
        {
        }
    }
}
