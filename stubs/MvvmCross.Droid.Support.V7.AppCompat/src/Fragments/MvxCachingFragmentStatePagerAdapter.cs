/*
 * Stand-in for MvvmCross' Support view pager adapter: its pages are fragments described by
 * MvxViewPagerFragmentInfo (title, tag, fragment type, the request for the fragment's view model); a page's
 * fragment gets the view model that the request loads; a request that names no view model leaves the
 * fragment to load its own.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Support.V4.App;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.ViewModels;

namespace MvvmCross.Droid.Support.V4
{
    public class MvxViewPagerFragmentInfo
    {
        public MvxViewPagerFragmentInfo(string title, string tag, Type fragmentType, MvxViewModelRequest request)
        {
            Title = title;
            Tag = tag;
            FragmentType = fragmentType;
            Request = request;
        }

        public string Title { get; }

        public string Tag { get; }

        public Type FragmentType { get; }

        public MvxViewModelRequest Request { get; }
    }

    public class MvxCachingFragmentStatePagerAdapter : FragmentStatePagerAdapter
    {
        private readonly List<MvxViewPagerFragmentInfo> _fragments;

        public MvxCachingFragmentStatePagerAdapter(Context context, FragmentManager fragmentManager, List<MvxViewPagerFragmentInfo> fragments) : base(fragmentManager)
        {
            _fragments = fragments;
        }

        public override int Count => _fragments.Count;

        public override string GetPageTitle(int position)
        {
            return _fragments[position].Title;
        }

        public override Fragment GetItem(int position)
        {
            var info = _fragments[position];
            var fragment = (Fragment)Activator.CreateInstance(info.FragmentType);
            if (fragment is IMvxAndroidView view && typeof(IMvxViewModel).IsAssignableFrom(info.Request?.ViewModelType))
            {
                view.ViewModel = Mvx.IoCProvider.Resolve<IMvxViewModelLoader>().LoadViewModel(info.Request, null);
            }
            return fragment;
        }
    }
}
