/*
 * Stand-in for the Support Design library's Android.Support.Design.Widget views: TabLayout (a row of tabs,
 * one for each page of the view pager it is set up with, titled with the page title; tapping a tab shows
 * its page), and the layouts NavigationView, CoordinatorLayout and FloatingActionButton.
 */
using Android.Content;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Support.Design.Widget
{
    [Register("android/support/design/widget/TabLayout", DoNotGenerateAcw = true)]
    public class TabLayout : LinearLayout
    {
        public TabLayout(Context context) : base(context)
        {
        }

        public TabLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public void SetupWithViewPager(ViewPager viewPager)
        {
            RemoveAllViews();
            if (viewPager?.Adapter == null)
            {
                return;
            }
            for (int position = 0; position < viewPager.Adapter.Count; position++)
            {
                int page = position;
                var tab = new TextView(Context) { Text = viewPager.Adapter.GetPageTitle(page), Selected = page == viewPager.CurrentItem };
                tab.Click += (sender, e) => viewPager.CurrentItem = page;
                AddView(tab);
            }
            viewPager.PageSelected += (sender, e) =>
            {
                for (int i = 0; i < ChildCount; i++)
                {
                    GetChildAt(i).Selected = i == viewPager.CurrentItem;
                }
            };
        }
    }

    [Register("android/support/design/widget/NavigationView", DoNotGenerateAcw = true)]
    public class NavigationView : FrameLayout
    {
        public NavigationView(Context context) : base(context)
        {
        }

        public NavigationView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    [Register("android/support/design/widget/CoordinatorLayout", DoNotGenerateAcw = true)]
    public class CoordinatorLayout : ViewGroup
    {
        public CoordinatorLayout(Context context) : base(context)
        {
        }

        public CoordinatorLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    [Register("android/support/design/widget/FloatingActionButton", DoNotGenerateAcw = true)]
    public class FloatingActionButton : ImageButton
    {
        public FloatingActionButton(Context context) : base(context)
        {
        }

        public FloatingActionButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
