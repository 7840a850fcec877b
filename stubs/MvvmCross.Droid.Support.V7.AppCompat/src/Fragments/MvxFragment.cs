/*
 * Stand-in for MvvmCross' Support fragments (MvvmCross.Droid.Support.V4 MvxFragment, V7.AppCompat
 * MvxAppCompatDialogFragment): a fragment that shows a view model. On create it keeps the view model it
 * was given or loads one of its view model type; its layouts are inflated with their bindings
 * (BindingInflate), and it tells the view model of its lifecycle.
 */
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.App;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.ViewModels;

namespace MvvmCross.Droid.Support.V4
{
    internal sealed class MvxFragmentLifecycle
    {
        private static readonly List<Fragment> _live = new List<Fragment>();
        private readonly Fragment _fragment;

        public MvxFragmentLifecycle(Fragment fragment)
        {
            _fragment = fragment;
        }

        internal static IReadOnlyList<Fragment> Live
        {
            get { lock (_live) return _live.ToList(); }
        }

        public void OnCreate(IMvxAndroidView view, IMvxBindingContextOwner owner)
        {
            MvxAndroidSetupSingleton.EnsureSingletonAvailable(_fragment.Activity.ApplicationContext).EnsureInitialized();
            owner.BindingContext = new MvxAndroidBindingContext(_fragment.Activity, view.ViewModel ?? MvxAndroidViewPresenter.LoadViewModel(_fragment.GetType()));
            lock (_live)
            {
                _live.Add(_fragment);
            }
            view.ViewModel?.ViewCreated();
        }

        public void OnDestroy(IMvxAndroidView view, IMvxBindingContextOwner owner)
        {
            lock (_live)
            {
                _live.Remove(_fragment);
            }
            view.ViewModel?.ViewDestroy();
            owner.BindingContext.ClearAllBindings();
        }
    }

    public class MvxFragment : Fragment, IMvxAndroidView, IMvxBindingContextOwner
    {
        private readonly MvxFragmentLifecycle _lifecycle;
        private IMvxViewModel _viewModel;

        public MvxFragment()
        {
            _lifecycle = new MvxFragmentLifecycle(this);
        }

        public IMvxBindingContext BindingContext { get; set; }

        public IMvxViewModel ViewModel
        {
            get => BindingContext?.DataContext as IMvxViewModel ?? _viewModel;
            set
            {
                _viewModel = value;
                if (BindingContext != null)
                {
                    BindingContext.DataContext = value;
                }
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            _lifecycle.OnCreate(this, this);
        }

        public override void OnStart()
        {
            base.OnStart();
            ViewModel?.ViewAppearing();
        }

        public override void OnResume()
        {
            base.OnResume();
            ViewModel?.ViewAppeared();
        }

        public override void OnPause()
        {
            ViewModel?.ViewDisappearing();
            base.OnPause();
        }

        public override void OnStop()
        {
            base.OnStop();
            ViewModel?.ViewDisappeared();
        }

        public override void OnDestroy()
        {
            _lifecycle.OnDestroy(this, this);
            base.OnDestroy();
        }
    }

    public class MvxFragment<TViewModel> : MvxFragment where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get => (TViewModel)base.ViewModel;
            set => base.ViewModel = value;
        }
    }

    /// <summary>Stand-in for MvvmCross' swipe-to-refresh layout (the app names its assembly only).</summary>
    public class MvxSwipeRefreshLayout : Android.Widget.FrameLayout
    {
        public MvxSwipeRefreshLayout(Android.Content.Context context, Android.Util.IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}

namespace MvvmCross.Droid.Support.V7.AppCompat
{
    using MvvmCross.Droid.Support.V4;

    public class MvxAppCompatDialogFragment : AppCompatDialogFragment, IMvxAndroidView, IMvxBindingContextOwner
    {
        private readonly MvxFragmentLifecycle _lifecycle;
        private IMvxViewModel _viewModel;

        public MvxAppCompatDialogFragment()
        {
            _lifecycle = new MvxFragmentLifecycle(this);
        }

        public IMvxBindingContext BindingContext { get; set; }

        public IMvxViewModel ViewModel
        {
            get => BindingContext?.DataContext as IMvxViewModel ?? _viewModel;
            set
            {
                _viewModel = value;
                if (BindingContext != null)
                {
                    BindingContext.DataContext = value;
                }
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            _lifecycle.OnCreate(this, this);
        }

        public override void OnStart()
        {
            base.OnStart();
            ViewModel?.ViewAppearing();
        }

        public override void OnResume()
        {
            base.OnResume();
            ViewModel?.ViewAppeared();
        }

        public override void OnPause()
        {
            ViewModel?.ViewDisappearing();
            base.OnPause();
        }

        public override void OnStop()
        {
            base.OnStop();
            ViewModel?.ViewDisappeared();
        }

        public override void OnDestroy()
        {
            _lifecycle.OnDestroy(this, this);
            base.OnDestroy();
        }
    }

    public class MvxAppCompatDialogFragment<TViewModel> : MvxAppCompatDialogFragment where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get => (TViewModel)base.ViewModel;
            set => base.ViewModel = value;
        }
    }
}
