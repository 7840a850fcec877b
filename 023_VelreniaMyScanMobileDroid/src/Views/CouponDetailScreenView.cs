using Android.App;
using Android.Content.PM;
using Android.OS;
using MvvmCross;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Velrenia.MyScan.Mobile.ViewModels;
using Velrenia.MyScan.Shared.Droid.Services;
using Velrenia.MyScan.Shared.Droid.Utils;

namespace Velrenia.MyScan.Mobile.Droid.Views
{
    [MvxActivityPresentation]
    [Activity(Label = "CouponDetailScreenView",
        Theme = "@style/AppTheme",
        Name = "velrenia.MyScan.Mobile.Droid.Views.CouponDetailScreenView",
        ScreenOrientation = ScreenOrientation.Portrait)]
    public class CouponDetailScreenView : MvxAppCompatActivity<CouponDetailViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            MvxInitializerHelper.EnsureInitialized(ApplicationContext);
            base.OnCreate(bundle);

            if (bundle != null && bundle.ContainsKey("AppIsReloaded"))
            {
                var recoverService = Mvx.IoCProvider.Resolve<IAppRecoveryService>();
                recoverService.RecoverAppAsync(false);
                ViewModel.Log($"{GetType().Name}::OnCreate : RecoverAppAsync finished");
            }

            SetContentView(Resource.Layout.coupon_detail_screen);
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            outState.PutBoolean("AppIsReloaded", true);
            base.OnSaveInstanceState(outState);
        }
    }
}
