/*
 * Shows the how-to layout for its view model, with no bindings or handlers in code. The screen
 * ignores the back key, announces readiness for media messages each time it starts and, on
 * enterprise devices, finishes itself when stopped.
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
	[Activity(Label = "HowToScreenView", Theme = "@style/AppTheme", Name = "velrenia.MyScan.Shared.Droid.Views.HowToScreenView", ScreenOrientation = ScreenOrientation.Portrait)]
    public class HowToScreenView : MvxAppCompatActivity<HowToScreenViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            // MvvmCross setup must be in place before base.OnCreate attaches the view model.
            Utils.MvxInitializerHelper.EnsureInitialized(this.ApplicationContext);
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.how_to_screen);
        }

        public override void OnBackPressed() { }

        protected override void OnStop()
        {
            base.OnStop();

            // Session.Instance is read at stop time, so the enterprise flag in effect then decides
            // whether the activity is closed.
            if (Session.Instance.IsEnterpriseDevice)
            {
                ViewModel.Log($"{GetType().Name} - OnStop: Will call Finish next.");
                Finish();
            }
        }

        protected override void OnStart()
        {
            base.OnStart();
            PublishReadyForMediaMessages();
        }

        private void PublishReadyForMediaMessages()
        {
            // When no messenger is registered, publishing is skipped and a log line is written
            // instead.
            if (Mvx.IoCProvider.TryResolve(out IMvxMessenger messenger))
            {
                messenger.Publish(new ReadyForMediaMessages(this));
                ViewModel?.Log($"{ GetType().Name} PublishReadyForMediaMessages: IMvxMessenger Message ReadyForMediaMessages was sent.");
            }
            else
            {
                ViewModel?.Log($"{ GetType().Name} PublishReadyForMediaMessages: IMvxMessenger could not be resolved.");
            }
        }
    }
}
