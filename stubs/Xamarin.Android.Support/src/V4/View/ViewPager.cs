/*
 * Stand-in for the Support library's Android.Support.V4.View.ViewPager, PagerAdapter and
 * V4.App.FragmentStatePagerAdapter: pages that the user swipes between; the pager shows its current page
 * (the adapter's item for CurrentItem), and a fragment adapter's pages are fragments.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Support.V4.View
{
    [Register("android/support/v4/view/ViewPager", DoNotGenerateAcw = true)]
    public class ViewPager : ViewGroup
    {
        private PagerAdapter _adapter;
        private int _currentItem;
        private Java.Lang.Object _page;

        public ViewPager(Context context) : base(context)
        {
        }

        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public PagerAdapter Adapter
        {
            get => _adapter;
            set
            {
                ClearPage();
                _adapter = value;
                _currentItem = 0;
                ShowPage();
            }
        }

        public int CurrentItem
        {
            get => _currentItem;
            set
            {
                if (_adapter == null || value < 0 || value >= _adapter.Count || value == _currentItem)
                {
                    return;
                }
                ClearPage();
                _currentItem = value;
                ShowPage();
                PageSelected?.Invoke(this, EventArgs.Empty);
            }
        }

        internal event EventHandler PageSelected;

        private void ShowPage()
        {
            if (_adapter != null && _adapter.Count > 0)
            {
                _page = _adapter.InstantiateItem(this, _currentItem);
            }
        }

        private void ClearPage()
        {
            if (_page != null)
            {
                _adapter.DestroyItem(this, _currentItem, _page);
                _page = null;
            }
            RemoveAllViews();
        }
    }

    [Register("android/support/v4/view/PagerAdapter", DoNotGenerateAcw = true)]
    public abstract class PagerAdapter : Java.Lang.Object
    {
        public abstract int Count { get; }

        public virtual string GetPageTitle(int position)
        {
            return null;
        }

        public abstract Java.Lang.Object InstantiateItem(ViewGroup container, int position);

        public abstract void DestroyItem(ViewGroup container, int position, Java.Lang.Object objectValue);
    }
}

namespace Android.Support.V4.App
{
    [Register("android/support/v4/app/FragmentStatePagerAdapter", DoNotGenerateAcw = true)]
    public abstract class FragmentStatePagerAdapter : V4.View.PagerAdapter
    {
        private readonly FragmentManager _fragmentManager;

        protected FragmentStatePagerAdapter(FragmentManager fm)
        {
            _fragmentManager = fm;
        }

        public abstract Fragment GetItem(int position);

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            var fragment = GetItem(position);
            _fragmentManager.Add(fragment, container, 0, null);
            return fragment;
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object objectValue)
        {
            _fragmentManager.Remove((Fragment)objectValue);
        }
    }
}
