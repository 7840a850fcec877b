/*
 * Stand-in for MvvmCross' AppCompat activities (MvvmCross.Droid.Support.V7.AppCompat): an activity that
 * shows a view model. On create it takes the view model that the presenter built for it (named in its
 * intent) or, when Android recreates it, loads one of its view model type; its layouts are inflated with
 * their bindings to the view model (BindingInflate), and it tells the view model of its lifecycle
 * (ViewCreated, ViewAppearing, ViewAppeared, ViewDisappearing, ViewDisappeared, ViewDestroy). The splash
 * screen activity runs the setup and starts the app, then finishes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.App;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.ViewModels;

namespace MvvmCross.Droid.Support.V7.AppCompat
{
    public class MvxAppCompatActivity : AppCompatActivity, IMvxAndroidView, IMvxBindingContextOwner
    {
        private static readonly List<MvxAppCompatActivity> _live = new List<MvxAppCompatActivity>();

        public MvxAppCompatActivity()
        {
            BindingContext = new MvxAndroidBindingContext(this);
        }

        public IMvxBindingContext BindingContext { get; set; }

        public IMvxViewModel ViewModel
        {
            get => BindingContext.DataContext as IMvxViewModel;
            set => BindingContext.DataContext = value;
        }

        internal static IReadOnlyList<MvxAppCompatActivity> Live
        {
            get { lock (_live) return _live.ToList(); }
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            MvxAndroidSetupSingleton.EnsureSingletonAvailable(ApplicationContext).EnsureInitialized();
            if (ViewModel == null)
            {
                ViewModel = MvxAndroidViewPresenter.TakeViewModel(Intent) ?? MvxAndroidViewPresenter.LoadViewModel(GetType());
            }
            lock (_live)
            {
                _live.Add(this);
            }
            ViewModel?.ViewCreated();
        }

        public override void SetContentView(int layoutResId)
        {
            SetContentView(this.BindingInflate(layoutResId, null));
        }

        protected override void OnStart()
        {
            base.OnStart();
            ViewModel?.ViewAppearing();
        }

        protected override void OnResume()
        {
            base.OnResume();
            ViewModel?.ViewAppeared();
        }

        protected override void OnPause()
        {
            ViewModel?.ViewDisappearing();
            base.OnPause();
        }

        protected override void OnStop()
        {
            base.OnStop();
            ViewModel?.ViewDisappeared();
        }

        protected override void OnDestroy()
        {
            lock (_live)
            {
                _live.Remove(this);
            }
            ViewModel?.ViewDestroy(IsFinishing);
            base.OnDestroy();
            BindingContext.ClearAllBindings();
        }
    }

    public class MvxAppCompatActivity<TViewModel> : MvxAppCompatActivity where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get => (TViewModel)base.ViewModel;
            set => base.ViewModel = value;
        }
    }

    /// <summary>The first screen: it runs the setup, starts the app (its app start navigates to the first view model) and finishes.</summary>
    public class MvxSplashScreenAppCompatActivity : AppCompatActivity
    {
        private readonly int _resourceId;

        public MvxSplashScreenAppCompatActivity(int resourceId = 0)
        {
            _resourceId = resourceId;
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            if (_resourceId != 0)
            {
                SetContentView(_resourceId);
            }
            MvxAndroidSetupSingleton.EnsureSingletonAvailable(ApplicationContext).EnsureInitialized();
            RunOnUiThread(async () =>
            {
                await Mvx.IoCProvider.Resolve<IMvxAppStart>().StartAsync();
                Finish();
            });
        }
    }
}

namespace MvvmCross.Droid.Support.V4
{
    /// <summary>Stand-in for MvvmCross' fragment activity: a fragment activity with a view model.</summary>
    public class MvxFragmentActivity : FragmentActivity
    {
        public IMvxViewModel ViewModel { get; set; }
    }
}
