/*
 * Shows the item's description tab, bound to ItemDetailsDescriptionFragmentViewModel. The base
 * OnCreateView is still called, and the view returned is the binding-inflated
 * item_description_fragment layout, inflated with no parent.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Velrenia.MyScan.Shared.Messages;
using Velrenia.MyScan.Shared.ViewModels;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace Velrenia.MyScan.Shared.Droid.Fragments
{
    [Register("Velrenia.MyScan.Shared.Droid.Fragments.RecyclerViewFragment")]
    public class ItemDetailsDescriptionViewFragment : MvvmCross.Droid.Support.V4.MvxFragment<ItemDetailsDescriptionFragmentViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // ignore the return value
            var carouselView = base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.item_description_fragment, null);

            
            return view;

        }
    }
}
