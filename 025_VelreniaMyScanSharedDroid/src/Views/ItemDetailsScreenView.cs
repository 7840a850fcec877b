/*
 * Shows the details of one selected item and keeps that selection across activity recreation.
 * OnSaveInstanceState marks the state and has the view model save the selected item id. When
 * OnCreate sees that mark, it starts app recovery and then has the view model restore the id. On
 * enterprise devices the activity closes itself whenever it stops.
 */
using Android.App;
using Android.OS;
using Android.Content.PM;
using Velrenia.MyScan.Shared.Droid.Services;
using MvvmCross;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Velrenia.MyScan.Shared.ViewModels;

namespace Velrenia.MyScan.Shared.Droid.Views
{
    [MvxActivityPresentation]
    [Activity(Label = "ItemDetailsScreenView",
         Theme = "@style/AppTheme",
         Name = "velrenia.MyScan.Shared.Droid.Views.ItemDetailsScreenView",
        ScreenOrientation = ScreenOrientation.Landscape)]
    public class ItemDetailsScreenView : MvxAppCompatActivity<ItemDetailsScreenViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            // Called before base.OnCreate, which is where MvvmCross attaches the ViewModel that
            // the rest of this method uses.
            Velrenia.MyScan.Shared.Droid.Utils.MvxInitializerHelper.EnsureInitialized(ApplicationContext);
            base.OnCreate(bundle);

            if (bundle != null && bundle.ContainsKey("AppIsReloaded"))
            {
                IAppRecoveryService appRecoveryService = Mvx.IoCProvider.Resolve<IAppRecoveryService>();
                appRecoveryService.RecoverAppAsync();

                // Restores the id stored by SaveSelectedItemId, called after recovery has been
                // started.
                ViewModel.SetSelectedItemId();
                ViewModel.Log(this.GetType().Name + "::OnCreate : RecoverAppAsync finished");
            }

            SetContentView(Resource.Layout.item_details_screen);
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            outState.PutBoolean("AppIsReloaded", true);
            ViewModel.SaveSelectedItemId();

            base.OnSaveInstanceState(outState);
        }
		
		protected override void OnStop()
        {
            base.OnStop();
		   // On enterprise devices the screen is finished whenever it stops, so a later return
		   // creates a new instance. ViewModel is null-checked for the log here.
		   if(Session.Instance.IsEnterpriseDevice)
           {
               ViewModel?.Log(this.GetType().Name + "  OnStop: Will call Finish next.");
               this.Finish();
           }
        }
    }
}
