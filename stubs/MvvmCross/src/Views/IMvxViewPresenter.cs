/*
 * Stand-in for MvvmCross.Views.IMvxViewPresenter: shows the view of a view model that the
 * navigation service built (an MvxViewModelInstanceRequest) and closes it again. The platform
 * registers its presenter in the IoC container; with none registered, navigation still builds and
 * prepares the view model.
 */
using System.Threading.Tasks;
using MvvmCross.ViewModels;

namespace MvvmCross.Views
{
    public interface IMvxViewPresenter
    {
        Task<bool> Show(MvxViewModelRequest request);

        Task<bool> Close(IMvxViewModel viewModel);
    }
}
