/*
 * Stand-in for MvvmCross.Navigation.MvxNavigationService. Navigating builds the view model through
 * the view model loader (constructor injection, Prepare, Prepare(parameter), Initialize) and asks
 * the presenter to show its view. A navigation for a result then waits until the view model is
 * closed with one (Close(viewModel, result)); closed without one, it gives the result type's
 * default. The presenter is the one given here or, when none was, the IMvxViewPresenter registered
 * in the IoC container at the time of the call; with neither, the view model is still built.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Navigation
{
    public class MvxNavigationService : IMvxNavigationService
    {
        private readonly IMvxViewPresenter _viewPresenter;
        private readonly IMvxViewModelLoader _viewModelLoader;
        private readonly ConditionalWeakTable<IMvxViewModel, TaskCompletionSource<object>> _awaitedResults = new ConditionalWeakTable<IMvxViewModel, TaskCompletionSource<object>>();

        public MvxNavigationService(IMvxViewPresenter viewPresenter, IMvxViewModelLoader viewModelLoader)
        {
            _viewPresenter = viewPresenter;
            _viewModelLoader = viewModelLoader ?? throw new ArgumentNullException(nameof(viewModelLoader));
        }

        private IMvxViewPresenter ViewPresenter
            => _viewPresenter ?? (Mvx.IoCProvider != null && Mvx.IoCProvider.TryResolve(out IMvxViewPresenter presenter) ? presenter : null);

        public Task Navigate(Type viewModelType, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
        {
            return Show(_viewModelLoader.LoadViewModel(new MvxViewModelRequest(viewModelType), null));
        }

        public Task Navigate<TViewModel>(IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel
        {
            return Navigate(typeof(TViewModel), presentationBundle, cancellationToken);
        }

        public Task Navigate<TViewModel, TParameter>(TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel<TParameter>
        {
            return Show(_viewModelLoader.LoadViewModel(new MvxViewModelRequest<TViewModel>(), param, null));
        }

        public async Task<TResult> Navigate<TViewModel, TParameter, TResult>(TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel<TParameter, TResult>
        {
            var closeCompletionSource = new TaskCompletionSource<object>(TaskCreationOptions.RunContinuationsAsynchronously);
            var viewModel = (TViewModel)_viewModelLoader.LoadViewModel(new MvxViewModelRequest<TViewModel>(), param, null);
            viewModel.CloseCompletionSource = closeCompletionSource;
            _awaitedResults.AddOrUpdate(viewModel, closeCompletionSource);
            using (cancellationToken.Register(() => closeCompletionSource.TrySetCanceled()))
            {
                await Show(viewModel);
                try
                {
                    return (TResult)await closeCompletionSource.Task;
                }
                catch (OperationCanceledException)
                {
                    return default;
                }
            }
        }

        public async Task<bool> Close(IMvxViewModel viewModel, CancellationToken cancellationToken = default)
        {
            var presenter = ViewPresenter;
            var closed = presenter == null || await presenter.Close(viewModel);
            if (_awaitedResults.TryGetValue(viewModel, out var closeCompletionSource))
            {
                closeCompletionSource.TrySetCanceled();
            }

            return closed;
        }

        public Task<bool> Close<TResult>(IMvxViewModelResult<TResult> viewModel, TResult result, CancellationToken cancellationToken = default)
        {
            viewModel.CloseCompletionSource?.TrySetResult(result);
            return Close(viewModel, cancellationToken);
        }

        private async Task Show(IMvxViewModel viewModel)
        {
            var presenter = ViewPresenter;
            if (presenter != null)
            {
                await presenter.Show(new MvxViewModelInstanceRequest(viewModel));
            }
        }
    }
}
