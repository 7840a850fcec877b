/*
 * Stand-in for the Support library's Android.Support.V4.App.Fragment and FragmentManager: a part of an
 * activity's screen with its own lifecycle and view. A fragment manager holds an activity's (or a
 * fragment's child) fragments; an added fragment is created (OnCreate, OnCreateView into its container,
 * OnViewCreated) and follows its activity through start, resume, pause, stop and destroy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.Support.V4.App
{
    using View = Android.Views.View;

    [Register("android/support/v4/app/Fragment", DoNotGenerateAcw = true)]
    public class Fragment : Java.Lang.Object
    {
        private FragmentManager _childFragmentManager;

        public FragmentActivity Activity { get; internal set; }

        public Context Context => Activity;

        public FragmentManager FragmentManager { get; internal set; }

        public FragmentManager ChildFragmentManager => _childFragmentManager ??= new FragmentManager(Activity);

        public bool RetainInstance { get; set; }

        public string Tag { get; internal set; }

        public int Id { get; internal set; }

        public View View { get; private set; }

        internal bool IsStarted { get; private set; }

        internal bool IsResumed { get; private set; }

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return null;
        }

        public virtual void OnViewCreated(View view, Bundle savedInstanceState)
        {
        }

        public virtual void OnStart()
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnPause()
        {
        }

        public virtual void OnStop()
        {
        }

        public virtual void OnDestroyView()
        {
        }

        public virtual void OnDestroy()
        {
        }

        internal View PerformCreate(ViewGroup container)
        {
            OnCreate(null);
            return PerformCreateView(container);
        }

        internal virtual View PerformCreateView(ViewGroup container)
        {
            View = OnCreateView(LayoutInflater.From(Activity), container, null);
            if (View != null)
            {
                OnViewCreated(View, null);
            }
            return View;
        }

        internal virtual void PerformStart()
        {
            IsStarted = true;
            OnStart();
            _childFragmentManager?.DispatchStart();
        }

        internal virtual void PerformResume()
        {
            IsResumed = true;
            OnResume();
            _childFragmentManager?.DispatchResume();
        }

        internal virtual void PerformPause()
        {
            _childFragmentManager?.DispatchPause();
            IsResumed = false;
            OnPause();
        }

        internal virtual void PerformStop()
        {
            _childFragmentManager?.DispatchStop();
            IsStarted = false;
            OnStop();
        }

        internal virtual void PerformDestroy()
        {
            _childFragmentManager?.DispatchDestroy();
            OnDestroyView();
            OnDestroy();
        }

        /// <summary>A fragment class named as Java names it ([Register] name with dots) or by its full name.</summary>
        internal static Fragment Instantiate(string className)
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                foreach (var type in assembly.GetTypes().Where(t => typeof(Fragment).IsAssignableFrom(t) && !t.IsAbstract))
                {
                    var register = (RegisterAttribute)Attribute.GetCustomAttribute(type, typeof(RegisterAttribute), false);
                    if (register?.Name.Replace('/', '.') == className || type.FullName == className)
                    {
                        return (Fragment)Activator.CreateInstance(type);
                    }
                }
            }
            throw new InvalidOperationException("Unable to instantiate fragment " + className);
        }
    }

    [Register("android/support/v4/app/FragmentManager", DoNotGenerateAcw = true)]
    public class FragmentManager : Java.Lang.Object
    {
        private readonly List<Fragment> _fragments = new List<Fragment>();
        private readonly FragmentActivity _activity;

        internal FragmentManager(FragmentActivity activity)
        {
            _activity = activity;
        }

        internal FragmentActivity Activity => _activity;

        public IList<Fragment> Fragments => _fragments.ToList();

        public Fragment FindFragmentByTag(string tag)
        {
            return _fragments.LastOrDefault(f => f.Tag == tag);
        }

        public FragmentTransaction BeginTransaction()
        {
            return new FragmentTransaction(this);
        }

        /// <summary>Adds the fragment: creates its view in the container (when there is one) and brings it to the activity's state.</summary>
        internal View Add(Fragment fragment, ViewGroup container, int id, string tag)
        {
            fragment.Activity = _activity;
            fragment.FragmentManager = this;
            fragment.Id = id;
            fragment.Tag = tag;
            _fragments.Add(fragment);
            var view = fragment.PerformCreate(container);
            if (view != null && id != 0 && view.Id == -1)
            {
                view.Id = id;
            }
            container?.AddView(view);
            if (_activity.IsStarted)
            {
                fragment.PerformStart();
            }
            if (_activity.IsResumed)
            {
                fragment.PerformResume();
            }
            return view;
        }

        internal void Remove(Fragment fragment)
        {
            if (!_fragments.Remove(fragment))
            {
                return;
            }
            if (fragment.IsResumed)
            {
                fragment.PerformPause();
            }
            if (fragment.IsStarted)
            {
                fragment.PerformStop();
            }
            fragment.View?.Parent?.RemoveView(fragment.View);
            fragment.PerformDestroy();
        }

        internal void DispatchStart() => _fragments.ToList().ForEach(f => f.PerformStart());

        internal void DispatchResume() => _fragments.ToList().ForEach(f => f.PerformResume());

        internal void DispatchPause() => _fragments.ToList().ForEach(f => f.PerformPause());

        internal void DispatchStop() => _fragments.ToList().ForEach(f => f.PerformStop());

        internal void DispatchDestroy() => _fragments.ToList().ForEach(Remove);
    }

    [Register("android/support/v4/app/FragmentTransaction", DoNotGenerateAcw = true)]
    public class FragmentTransaction : Java.Lang.Object
    {
        private readonly FragmentManager _manager;
        private readonly List<Action> _operations = new List<Action>();

        internal FragmentTransaction(FragmentManager manager)
        {
            _manager = manager;
        }

        /// <summary>Puts the fragment in the container view (of the activity) with that id, in place of what it held.</summary>
        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag)
        {
            _operations.Add(() =>
            {
                var container = (ViewGroup)_manager.Activity.FindViewById(containerViewId);
                foreach (var old in _manager.Fragments.Where(f => f.Id == containerViewId))
                {
                    _manager.Remove(old);
                }
                container.RemoveAllViews();
                _manager.Add(fragment, container, containerViewId, tag);
            });
            return this;
        }

        public FragmentTransaction Remove(Fragment fragment)
        {
            _operations.Add(() => _manager.Remove(fragment));
            return this;
        }

        public FragmentTransaction AddToBackStack(string name)
        {
            return this;
        }

        /// <summary>Runs the transaction on the main thread, after the caller's work.</summary>
        public int Commit()
        {
            new Handler(Looper.MainLooper).Post(() => _operations.ForEach(o => o()));
            return 0;
        }
    }
}
