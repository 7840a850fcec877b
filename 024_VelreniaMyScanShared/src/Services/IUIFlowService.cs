/*
 * Registers navigation callbacks for each view model type, removes them, and applies any callback
 * that matches a given instance.
 */
using System;
using MvvmCross.ViewModels;

namespace Velrenia.MyScan.Shared.Services
{
    public interface IUIFlowService
    {
        Type PreviousViewModel {get; set;}
        void RegisterFlowFrom<ViewModelType>(Action<ViewModelType> registerNavigations);
        void UnregisterFlowFrom<ViewModelType>();
        bool ApplyFlowIfRegistred(object instance);
    }
}
