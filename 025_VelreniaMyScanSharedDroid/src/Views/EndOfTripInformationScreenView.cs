/*
 * Shows the end-of-trip information screen in the drawer layout and starts app recovery when the
 * activity is rebuilt from saved state. OnSaveInstanceState writes the AppIsReloaded flag that
 * OnCreate later tests, and the layout itself is chosen through GetLayoutResourceId.
 */
using Android.App;
using Android.OS;
using Android.Content.PM;
using MvvmCross;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Droid.Support.V7.RecyclerView;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Velrenia.MyScan.Shared.Droid.Services;
using Velrenia.MyScan.Shared.ViewModels;

namespace Velrenia.MyScan.Shared.Droid.Views
{
    [MvxActivityPresentation]
    [Activity(Label = "EndOfTripInformationScreenView",
         Theme = "@style/AppTheme",
         Name = "velrenia.MyScan.Shared.Droid.Views.EndOfTripInformationScreenView",
        ScreenOrientation = ScreenOrientation.Landscape)]
    public class EndOfTripInformationScreenView : BaseDrawerLayoutView<EndOfTripInformationScreenViewModel>
    {
        protected override int GetLayoutResourceId()
        {
            return Resource.Layout.end_of_trip_information_screen;
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Runs after base.OnCreate, so ViewModel is already available for the log call. A null
            // bundle means a fresh start with no recovery.
            if (bundle != null && bundle.ContainsKey("AppIsReloaded"))
            {
                IAppRecoveryService appRecoveryService = Mvx.IoCProvider.Resolve<IAppRecoveryService>();
                appRecoveryService.RecoverAppAsync();

                ViewModel.Log(this.GetType().Name + "::OnCreate : RecoverAppAsync finished");
            }
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            // The flag goes in before the base call stores the rest of the state. Only the key's
            // presence is read later, not its value.
            outState.PutBoolean("AppIsReloaded", true);
            base.OnSaveInstanceState(outState);
        }
    }
}
