/*
 * Stand-in for MvvmCross' Android view presenter (MvvmCross.Platforms.Android.Presenters): shows the view
 * of a view model that navigation built, as its presentation attribute says (or the view decides,
 * IMvxOverridePresentationAttribute): an activity is started with the view model named in its intent; a
 * dialog fragment is shown over the current activity; a fragment goes into its host activity's content
 * view. Closing a view model finishes its activity or dismisses / removes its fragment. It runs on the main
 * thread.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Support.V4.App;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Presenters;
using MvvmCross.Presenters.Attributes;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Platforms.Android.Presenters
{
    public interface IMvxAndroidViewPresenter : IMvxViewPresenter
    {
    }

    public class MvxAndroidViewPresenter : IMvxAndroidViewPresenter
    {
        private const string ViewModelKey = "MvxViewModelKey";
        private static readonly ConcurrentDictionary<string, IMvxViewModel> _pending = new ConcurrentDictionary<string, IMvxViewModel>();

        public MvxAndroidViewPresenter(IEnumerable<Assembly> androidViewAssemblies)
        {
            AndroidViewAssemblies = androidViewAssemblies;
        }

        protected IEnumerable<Assembly> AndroidViewAssemblies { get; }

        protected Activity CurrentActivity => Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>().Activity;

        public Task<bool> Show(MvxViewModelRequest request)
        {
            var viewType = MvxViewsContainer.GetViewType(request.ViewModelType);
            if (viewType == null)
            {
                global::Android.Util.Log.Error("MvxPresenter", "No view shows " + request.ViewModelType.FullName);
                return Task.FromResult(false);
            }
            var viewModel = (request as MvxViewModelInstanceRequest)?.ViewModelInstance;
            return MvxMainThread.RunAsync(() =>
            {
                var attribute = PresentationAttribute(viewType, request);
                switch (attribute)
                {
                    case MvxDialogFragmentPresentationAttribute _:
                        var dialog = (DialogFragment)Activator.CreateInstance(viewType);
                        ((IMvxAndroidView)dialog).ViewModel = viewModel;
                        dialog.Show(((FragmentActivity)CurrentActivity).SupportFragmentManager, viewType.Name);
                        return true;
                    case MvxFragmentPresentationAttribute fragmentAttribute:
                        return ShowFragment(viewType, viewModel, fragmentAttribute);
                    default:
                        string key = Guid.NewGuid().ToString();
                        if (viewModel != null)
                        {
                            _pending[key] = viewModel;
                        }
                        var intent = new Intent(CurrentActivity ?? Application.Context, viewType).PutExtra(ViewModelKey, key);
                        (CurrentActivity ?? Application.Context).StartActivity(intent);
                        return true;
                }
            });
        }

        public Task<bool> Close(IMvxViewModel viewModel)
        {
            return MvxMainThread.RunAsync(() =>
            {
                var activity = MvxAppCompatActivity.Live.FirstOrDefault(a => a.ViewModel == viewModel);
                if (activity != null)
                {
                    activity.Finish();
                    return true;
                }
                var fragment = MvxFragmentLifecycle.Live.FirstOrDefault(f => ((IMvxAndroidView)f).ViewModel == viewModel);
                if (fragment is DialogFragment dialog)
                {
                    dialog.Dismiss();
                }
                else if (fragment != null)
                {
                    fragment.FragmentManager.BeginTransaction().Remove(fragment).Commit();
                }
                return fragment != null;
            });
        }

        /// <summary>The view model that the presenter built for the activity its intent starts.</summary>
        internal static IMvxViewModel TakeViewModel(Intent intent)
        {
            string key = intent?.GetStringExtra(ViewModelKey);
            return key != null && _pending.TryRemove(key, out var viewModel) ? viewModel : null;
        }

        /// <summary>A new view model for a view that Android made without navigation (a recreated activity, a layout's fragment).</summary>
        internal static IMvxViewModel LoadViewModel(Type viewType)
        {
            var viewModelType = MvxViewsContainer.AssociatedViewModelType(viewType);
            return viewModelType == null ? null : Mvx.IoCProvider.Resolve<IMvxViewModelLoader>().LoadViewModel(new MvxViewModelRequest(viewModelType), null);
        }

        private static MvxBasePresentationAttribute PresentationAttribute(Type viewType, MvxViewModelRequest request)
        {
            if (typeof(IMvxOverridePresentationAttribute).IsAssignableFrom(viewType))
            {
                var attribute = ((IMvxOverridePresentationAttribute)Activator.CreateInstance(viewType)).PresentationAttribute(request);
                if (attribute != null)
                {
                    return attribute;
                }
            }
            return viewType.GetCustomAttributes<MvxBasePresentationAttribute>(true).FirstOrDefault()
                ?? (typeof(DialogFragment).IsAssignableFrom(viewType) ? new MvxDialogFragmentPresentationAttribute()
                : typeof(Fragment).IsAssignableFrom(viewType) ? new MvxFragmentPresentationAttribute() : (MvxBasePresentationAttribute)new MvxActivityPresentationAttribute());
        }

        private bool ShowFragment(Type viewType, IMvxViewModel viewModel, MvxFragmentPresentationAttribute attribute)
        {
            var host = CurrentActivity as MvxAppCompatActivity;
            if (host == null || (attribute.ActivityHostViewModelType != null && host.ViewModel?.GetType() != attribute.ActivityHostViewModelType))
            {
                global::Android.Util.Log.Error("MvxPresenter", viewType.Name + " needs its host " + attribute.ActivityHostViewModelType?.Name + " in front");
                return false;
            }
            var fragment = (Fragment)Activator.CreateInstance(viewType);
            ((IMvxAndroidView)fragment).ViewModel = viewModel;
            var transaction = host.SupportFragmentManager.BeginTransaction().Replace(attribute.FragmentContentId, fragment, viewType.Name);
            if (attribute.AddToBackStack)
            {
                transaction.AddToBackStack(viewType.Name);
            }
            transaction.Commit();
            return true;
        }
    }
}

namespace MvvmCross.Platforms.Android.Presenters.Attributes
{
    public class MvxActivityPresentationAttribute : MvxBasePresentationAttribute
    {
    }

    public class MvxDialogFragmentPresentationAttribute : MvxBasePresentationAttribute
    {
    }

    public class MvxFragmentPresentationAttribute : MvxBasePresentationAttribute
    {
        public Type ActivityHostViewModelType { get; set; }

        public int FragmentContentId { get; set; }

        public bool AddToBackStack { get; set; }
    }
}

namespace MvvmCross.Droid.Support.V7.AppCompat
{
    using MvvmCross.Platforms.Android.Presenters;

    /// <summary>Stand-in for MvvmCross' AppCompat presenter: the Android presenter, for the Support library's activities and fragments.</summary>
    public class MvxAppCompatViewPresenter : MvxAndroidViewPresenter
    {
        public MvxAppCompatViewPresenter(IEnumerable<Assembly> androidViewAssemblies) : base(androidViewAssemblies)
        {
        }
    }
}
