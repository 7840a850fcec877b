/*
 * Stand-in for MvvmCross.Navigation.EventArguments.IMvxNavigateEventArgs: the navigation that
 * causes a view model to load, as IMvxViewModelLoader.LoadViewModel takes it.
 */
using MvvmCross.ViewModels;

namespace MvvmCross.Navigation.EventArguments
{
    public interface IMvxNavigateEventArgs
    {
        IMvxViewModel ViewModel { get; }
    }
}
