/*
 * Hosts the how-to screen as a tabbed pager and tells the presenter where to place it.
 * OnCreateView takes the view built by the base fragment and fills its ViewPager with a single
 * HowToFirstViewFragment page. The pages go through a caching state pager adapter on the child
 * fragment manager, and the TabLayout is linked to that pager. PresentationAttribute replaces the
 * presenter's default placement, putting the fragment into the how-to activity's content frame
 * with a back-stack entry.
 */
using System.Collections.Generic;

using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Views;
using Velrenia.MyScan.Shared.ViewModels;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Presenters;
using MvvmCross.Presenters.Attributes;

using MvvmCross.ViewModels;
using Velrenia.MyScan.Shared.Translations;

namespace Velrenia.MyScan.Shared.Droid.Fragments.HowTo
{
    [Register("Velrenia.MyScan.Shared.Droid.Fragments.HowToViewPagerFragment")]
    public class HowToViewPagerFragment : BaseFragment<HowToViewPagerViewModel>, IMvxOverridePresentationAttribute
    {
  
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
           
            var viewPager = view.FindViewById<ViewPager>(Resource.Id.how_to_viewpager);
            if (viewPager != null)
            {
                // One entry gives one page and one tab; the empty first argument leaves that tab
                // without a title.
                var viewPagerFragments = new List<MvxViewPagerFragmentInfo>{
                            new MvxViewPagerFragmentInfo("", "HowToFirstViewFragment", typeof(HowToFirstViewFragment),new MvxViewModelRequest(typeof(HowToFirstViewFragment)))

                        };
                // Using the child fragment manager makes the page fragments belong to this
                // fragment rather than to the activity.
                viewPager.Adapter = new MvxCachingFragmentStatePagerAdapter(Activity, ChildFragmentManager, viewPagerFragments);
            }

            var tabLayout = view.FindViewById<TabLayout>(Resource.Id.tablayout);
            tabLayout.SetupWithViewPager(viewPager);


            return view;
        }

        public MvvmCross.Presenters.Attributes.MvxBasePresentationAttribute PresentationAttribute(MvxViewModelRequest request)
        {
            var attribute = new MvxFragmentPresentationAttribute();
            attribute.ActivityHostViewModelType = typeof(HowToScreenViewModel);
            attribute.FragmentContentId = Resource.Id.how_to_content_frame;
            // The back-stack entry lets Back remove this fragment and restore what the content
            // frame showed before.
            attribute.AddToBackStack = true;
            return attribute;
        }

        protected override int FragmentId
        {
            // Layout resource id supplied to BaseFragment; it must contain how_to_viewpager and
            // tablayout for OnCreateView's lookups.
            get { return Resource.Layout.how_to_fragment_viewpager; }
        }
    }
}
