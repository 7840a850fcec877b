/*
 * Stand-in for MvvmCross.ViewModels.IMvxViewModelLoader: builds the requested view model through the
 * IoC container (constructor injection), then calls Prepare(), Prepare(parameter) where there is one,
 * and Initialize(). The saved state and
 * the navigation arguments are passed through by the callers; this stand-in keeps no saved state.
 */
using MvvmCross.IoC;
using MvvmCross.Navigation.EventArguments;

namespace MvvmCross.ViewModels
{
    public interface IMvxBundle
    {
    }

    public interface IMvxViewModelLoader
    {
        IMvxViewModel LoadViewModel(MvxViewModelRequest request, IMvxBundle savedState, IMvxNavigateEventArgs navigationArgs = null);

        IMvxViewModel LoadViewModel<TParameter>(MvxViewModelRequest request, TParameter param, IMvxBundle savedState, IMvxNavigateEventArgs navigationArgs = null);
    }

    public class MvxViewModelLoader : IMvxViewModelLoader
    {
        private readonly IMvxIoCProvider _iocProvider;

        public MvxViewModelLoader(IMvxIoCProvider iocProvider)
        {
            _iocProvider = iocProvider;
        }

        public IMvxViewModel LoadViewModel(MvxViewModelRequest request, IMvxBundle savedState, IMvxNavigateEventArgs navigationArgs = null)
        {
            var viewModel = (IMvxViewModel)_iocProvider.IoCConstruct(request.ViewModelType);
            viewModel.Prepare();
            viewModel.Initialize();
            return viewModel;
        }

        public IMvxViewModel LoadViewModel<TParameter>(MvxViewModelRequest request, TParameter param, IMvxBundle savedState, IMvxNavigateEventArgs navigationArgs = null)
        {
            var viewModel = (IMvxViewModel)_iocProvider.IoCConstruct(request.ViewModelType);
            viewModel.Prepare();
            ((IMvxViewModel<TParameter>)viewModel).Prepare(param);
            viewModel.Initialize();
            return viewModel;
        }
    }
}
