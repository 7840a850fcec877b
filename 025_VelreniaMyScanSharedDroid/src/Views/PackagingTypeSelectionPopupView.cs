/*
 * A pop-up for choosing a packaging type, whose content comes from the
 * packaging_type_selection_popup layout and the view model. It writes the AppIsReloaded flag when
 * saving state. When it finds that flag on recreation, it closes itself instead of being restored.
 * On enterprise devices it also finishes whenever it stops.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Velrenia.MyScan.Shared.ViewModels;

namespace Velrenia.MyScan.Shared.Droid.Views
{
    [MvxActivityPresentation]
    [Activity(
        Label = "PackagingTypeSelectionPopupView", Theme = "@style/ModalPopup", Name = "myScan.Droid.Views.PackagingTypeSelectionPopupView"
        , ScreenOrientation = ScreenOrientation.Landscape)]
    public class PackagingTypeSelectionPopupView : MvxAppCompatActivity<PackagingTypeSelectionPopupViewModel>
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            Velrenia.MyScan.Shared.Droid.Utils.MvxInitializerHelper.EnsureInitialized(ApplicationContext);

            base.OnCreate(savedInstanceState);

            if (savedInstanceState != null && savedInstanceState.ContainsKey("AppIsReloaded"))
            {
                ViewModel.Log(this.GetType().Name + "::OnCreate : App is recovered and this screen will be closed");
                // Closing is only requested here, so the layout below is still set for the
                // instance that is about to finish.
                this.Finish();
            }

            SetContentView(Resource.Layout.packaging_type_selection_popup);
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            outState.PutBoolean("AppIsReloaded", true);
            base.OnSaveInstanceState(outState);
        }
		
		protected override void OnStop()
        {
            base.OnStop();
			
	       // Closes the pop-up whenever it stops on enterprise devices.
	       if(Session.Instance.IsEnterpriseDevice)
           {
               ViewModel.Log(this.GetType().Name + " - OnStop: Will call Finish next.");
               this.Finish(); 
           }
        }
    }
}
