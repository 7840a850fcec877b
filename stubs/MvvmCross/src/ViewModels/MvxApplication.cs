/*
 * Stand-in for MvvmCross.ViewModels.MvxApplication, IMvxApplication and the app start (IMvxAppStart,
 * MvxAppStart<TViewModel>): the app registers its services in Initialize, and the view model it starts
 * with; the platform's first screen starts the app, which navigates to that view model.
 */
using System.Threading.Tasks;
using MvvmCross.Navigation;

namespace MvvmCross.ViewModels
{
    public interface IMvxApplication
    {
        void Initialize();
    }

    public abstract class MvxApplication : IMvxApplication
    {
        public virtual void Initialize()
        {
        }

        protected void RegisterAppStart<TViewModel>() where TViewModel : IMvxViewModel
        {
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IMvxAppStart, MvxAppStart<TViewModel>>();
        }
    }

    public interface IMvxAppStart
    {
        bool IsStarted { get; }

        Task StartAsync(object hint = null);
    }

    public class MvxAppStart<TViewModel> : IMvxAppStart where TViewModel : IMvxViewModel
    {
        private readonly IMvxNavigationService _navigationService;

        public MvxAppStart(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        public bool IsStarted { get; private set; }

        public Task StartAsync(object hint = null)
        {
            IsStarted = true;
            return _navigationService.Navigate<TViewModel>();
        }
    }
}
