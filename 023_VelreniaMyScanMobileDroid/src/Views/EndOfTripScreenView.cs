/*
 * Shows the end-of-trip screen and keeps the Back button from closing it. OnSaveInstanceState
 * marks the saved bundle with "AppIsReloaded". When OnCreate later receives that marker, the
 * activity is being rebuilt from saved state, so it asks IAppRecoveryService to recover the app
 * before setting the layout. Every OnStart publishes ReadyForMediaMessages through the messenger
 * when one is registered.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Velrenia.MyScan.Mobile.ViewModels;
using Velrenia.MyScan.Shared.Advertisements;
using Velrenia.MyScan.Shared.Droid.Services;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Plugin.Messenger;
using Velrenia.MyScan.Shared.Droid.Utils;
using MvvmCross;

namespace Velrenia.MyScan.Mobile.Droid.Views
{
    [MvxActivityPresentation]
    [Activity(Label = "EndOfTripScreenView",
        Theme = "@style/AppTheme",
        Name = "velrenia.MyScan.Mobile.Droid.Views.EndOfTripScreenView",
        ScreenOrientation = ScreenOrientation.Portrait)]
    public class EndOfTripScreenView :
        MvxAppCompatActivity<EndOfTripScreenViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            MvxInitializerHelper.EnsureInitialized(ApplicationContext);
            base.OnCreate(bundle);

            // The bundle is non-null only when the activity is recreated. The key is present only
            // if OnSaveInstanceState ran earlier, so a fresh launch skips recovery.
            if (bundle != null && bundle.ContainsKey("AppIsReloaded"))
            {
                var recoverService = MvvmCross.Mvx.IoCProvider.Resolve<IAppRecoveryService>();
                // The call is made with false, and the returned task is not awaited.
                recoverService.RecoverAppAsync(false);
                ViewModel.Log($"{GetType().Name}::OnCreate : RecoverAppAsync finished");
            }

            SetContentView(Resource.Layout.end_of_trip_screen);
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            outState.PutBoolean("AppIsReloaded", true);
            base.OnSaveInstanceState(outState);
        }

        public override void OnBackPressed()
        {
            //Do nothing
        }

        protected override void OnStart()
        {
            base.OnStart();

            // Runs on every start, including each return to the foreground, so the message can be
            // sent more than once.
            PublishReadyForMediaMessages();
        }

        private void PublishReadyForMediaMessages()
        {
            // If no messenger is registered, nothing is published and only a log line is written.
            // The null-conditional ViewModel skips the log if no view model is set.
            if (MvvmCross.Mvx.IoCProvider.TryResolve(out IMvxMessenger messenger))
            {
                messenger.Publish(new ReadyForMediaMessages(this));
                ViewModel?.Log($"{GetType().Name} PublishReadyForMediaMessages: IMvxMessenger Message ReadyForMediaMessages was sent.");
            }
            else
            {
                ViewModel?.Log($"{GetType().Name} PublishReadyForMediaMessages: IMvxMessenger could not be resolved.");
            }
        }
    }
}
