/*
 * Shows a packaging crate confirmation layout as a modal popup, with no handlers in code. A
 * boolean written at save time marks any later re-creation from saved state, and a popup
 * re-created that way calls Finish in OnCreate. On enterprise devices the popup also finishes when
 * stopped.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using MvvmCross;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Plugin.Messenger;
using Velrenia.MyScan.Shared.Advertisements;
using Velrenia.MyScan.Shared.ViewModels;

namespace Velrenia.MyScan.Shared.Droid.Views
{
    [MvxActivityPresentation]
    [Activity(Label = "PackagingCrateConfirmationPopupView", Theme = "@style/ModalPopup", Name = "myScan.Droid.Views.PackagingCrateConfirmationPopupView", ScreenOrientation = ScreenOrientation.Portrait)]
    public class PackagingCrateConfirmationPopupView : MvxAppCompatActivity<PackagingCrateConfirmationPopupViewModel>
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            Utils.MvxInitializerHelper.EnsureInitialized(this.ApplicationContext);
            base.OnCreate(savedInstanceState);

            // The key comes from OnSaveInstanceState below; where the full screens start app
            // recovery, this popup closes instead.
            if (savedInstanceState != null && savedInstanceState.ContainsKey("AppIsReloaded"))
            {
                ViewModel.Log($"{GetType().Name}::OnCreate : App is recovered and this screen will be closed");
                Finish();
            }

            SetContentView(Resource.Layout.packaging_crate_confirmation_popup);
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            outState.PutBoolean("AppIsReloaded", true);
            base.OnSaveInstanceState(outState);
        }

        /// <summary>
        /// This popup publishes no ReadyForMediaMessages on start and leaves the back key at its
        /// default behaviour.
        /// </summary>
        protected override void OnStop()
        {
            base.OnStop();

            if (Session.Instance.IsEnterpriseDevice)
            {
                ViewModel.Log($"{GetType().Name} - OnStop: Will call Finish next.");
                Finish();
            }
        }
    }
}
