/*
 * Shows the item's nutrition tab, bound to ItemDetailsNutritionFragmentViewModel. The base
 * OnCreateView still runs, and the fragment returns a binding-inflated item_nutrition_fragment
 * layout created with no parent.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Velrenia.MyScan.Shared.ViewModels;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platforms.Android.Binding.BindingContext;


namespace Velrenia.MyScan.Shared.Droid.Fragments
{
    [Register("Velrenia.MyScan.Shared.Droid.Fragments.ItemDetailsNutritionViewFragment")]
    public class ItemDetailsNutritionViewFragment : MvxFragment<ItemDetailsNutritionFragmentViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // ignore the return value
            var carouselView = base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.item_nutrition_fragment, null);

            return view;
        }
    }
}
