/*
 * Shows the first page of the how-to pager, bound to HowToFirstFragmentViewModel. OnCreateView
 * calls the base implementation first, then returns a binding-inflated how_to_first_fragment
 * layout.
 */
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using Velrenia.MyScan.Shared.ViewModels;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace Velrenia.MyScan.Shared.Droid.Fragments.HowTo
{
    [Register("Velrenia.MyScan.Shared.Droid.Fragments.HowToFirstViewFragment")]
    public class HowToFirstViewFragment : MvvmCross.Droid.Support.V4.MvxFragment<HowToFirstFragmentViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // ignore the return value
            var carouselView = base.OnCreateView(inflater, container, savedInstanceState);

           
                // Inflated with a null root, so the view is returned unattached and the hosting
                // pager adds it to its container.
                var view = this.BindingInflate(Resource.Layout.how_to_first_fragment, null);
            
            return view;
        }
    }
}
