/*
 * Builds a swipeable, tabbed item-details screen whose pages depend on the selected item. The base
 * class inflates the layout, and OnCreateView then fills its ViewPager and links the tab strip to
 * it.
 */
using Android.OS;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Velrenia.MyScan.Shared.Translations;
using Velrenia.MyScan.Shared.ViewModels;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Presenters.Attributes;
using MvvmCross.ViewModels;
using System.Collections.Generic;
using Android.Support.Design.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Presenters;
using TabLayout = Android.Support.Design.Widget.TabLayout;

namespace Velrenia.MyScan.Shared.Droid.Fragments
{
    [Register("Velrenia.MyScan.Shared.Droid.Fragments.ItemDetailsViewPagerFragment")]

    public class ItemDetailsViewPagerFragment : BaseFragment<ItemDetailsViewPagerViewModel>, IMvxOverridePresentationAttribute
    {

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            // The ViewPager can be missing from the layout. In that case no adapter or pages are
            // set up.
            var viewPager = view.FindViewById<ViewPager>(Resource.Id.viewpager);
            if (viewPager != null)
            {
                // The description tab is always first, and its title comes from the view model's
                // translations.
                var fragmentList = new List<MvxViewPagerFragmentInfo>
                {
                    new MvxViewPagerFragmentInfo(ViewModel.TextSource.GetText(TranslationKeys.ItemDetailsDescriptionTabTitle), nameof(ItemDetailsDescriptionViewFragment), typeof(ItemDetailsDescriptionViewFragment), new MvxViewModelRequest(typeof(ItemDetailsDescriptionFragmentViewModel))),
                };
                // The optional tabs follow in a fixed order. For example, an item with media but
                // no nutrition data gets two tabs: description, then extra.
                if (ViewModel.SelectedItemHasNutrition)
                    fragmentList.Add(new MvxViewPagerFragmentInfo(ViewModel.TextSource.GetText(TranslationKeys.ItemDetailsNutritionTabTitle), nameof(ItemDetailsNutritionViewFragment), typeof(ItemDetailsNutritionViewFragment), new MvxViewModelRequest(typeof(ItemDetailsNutritionFragmentViewModel))));
                if (ViewModel.SelectedItemHasMedia)
                    fragmentList.Add(new MvxViewPagerFragmentInfo(ViewModel.TextSource.GetText(TranslationKeys.ItemDetailsExtraTabTitle), nameof(ItemDetailsExtraViewFragment), typeof(ItemDetailsExtraViewFragment), new MvxViewModelRequest(typeof(ItemDetailsExtraFragmentViewModel))));

                // ChildFragmentManager is used, so the page fragments are nested inside this
                // fragment and their lifetime follows it. Each page's view model is created from
                // its MvxViewModelRequest.
                viewPager.Adapter = new MvxCachingFragmentStatePagerAdapter(Activity, ChildFragmentManager, fragmentList);
            }

            var tabsHost = view.FindViewById<TabLayout>(Resource.Id.tabs);
            // The tabs take their labels from the adapter's page titles.
            tabsHost.SetupWithViewPager(viewPager);

            return view;
        }

        public MvxBasePresentationAttribute PresentationAttribute(MvxViewModelRequest request)
        {
            return null;
        }

        /// <summary>
        /// Read by BaseFragment.OnCreateView to inflate this screen's layout.
        /// </summary>
        protected override int FragmentId => Resource.Layout.item_details_fragment_viewpager;

    }
}
