/*
 * Shows the coupons screen in a landscape activity on the shared drawer layout. It only supplies
 * the layout resource, and all other behavior comes from BaseDrawerLayoutView.
 */
using Android.App;
using Android.OS;
using Android.Content.PM;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Velrenia.MyScan.Shared.ViewModels;

namespace Velrenia.MyScan.Shared.Droid.Views
{
    [MvxActivityPresentation]
    [Activity(Label = "CouponsScreenView",
         Theme = "@style/AppTheme",
         Name = "velrenia.MyScan.Shared.Droid.Views.CouponsScreenView",
        ScreenOrientation = ScreenOrientation.Landscape)]
    public class CouponsScreenView : BaseDrawerLayoutView<CouponsScreenViewModel>
    {
        protected override int GetLayoutResourceId()
        {
            return Resource.Layout.coupons_screen;
        }
    }
}
