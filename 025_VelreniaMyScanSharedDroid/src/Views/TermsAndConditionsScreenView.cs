/*
 * Shows the terms to be accepted by loading the view model's HTML into a WebView, and gives the
 * view model a decline callback. A re-creation from this activity's own saved state starts app
 * recovery first. The back key is ignored, ReadyForMediaMessages is published on every start, and
 * enterprise devices finish the screen on stop.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Webkit;

using Java.Lang;
using MvvmCross;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Plugin.Messenger;
using Velrenia.MyScan.Shared.Advertisements;
using Velrenia.MyScan.Shared.Droid.Services;
using Velrenia.MyScan.Shared.ViewModels;

namespace Velrenia.MyScan.Shared.Droid.Views
{
    [MvxActivityPresentation]
	[Activity(Label = "TermsAndConditionsScreenView", Theme = "@style/AppTheme", Name = "velrenia.MyScan.Shared.Droid.Views.TermsAndConditionsScreenView", ScreenOrientation = ScreenOrientation.Portrait)]

	public class TermsAndConditionsScreenView : MvxAppCompatActivity<TermsAndConditionsScreenViewModel>
	{
		protected override void OnCreate(Bundle bundle)
		{
            // Comes before base.OnCreate so the view model exists before ViewModel is used.
            Utils.MvxInitializerHelper.EnsureInitialized(this.ApplicationContext);
            base.OnCreate(bundle);

            if (bundle != null && bundle.ContainsKey("AppIsReloaded"))
            {
                var appRecoveryService = Mvx.IoCProvider.Resolve<IAppRecoveryService>();
                appRecoveryService.RecoverAppAsync(false);
                ViewModel.Log($"{GetType().Name}::OnCreate : RecoverAppAsync finished");
            }

            SetContentView(Resource.Layout.terms_and_agreement_screen);

            var wv = FindViewById<WebView>(Resource.Id.terms_and_agreements);

            wv.LoadData(ViewModel.Content, "text/html; charset=utf-8", "utf-8");

            // Reassigned in each OnCreate so the callback targets the newest instance.
            // FinishAffinity finishes this activity and the activities below it in the task that
            // share its affinity.
            ViewModel.DeclineDelegateAndroid = () =>
            {
                FinishAffinity();
            };
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            // Marks the bundle so OnCreate can tell a rebuild from a fresh start.
            outState.PutBoolean("AppIsReloaded", true);
            base.OnSaveInstanceState(outState);
        }

        public override void OnBackPressed() { }

        protected override void OnStop()
        {
            base.OnStop();

            // The enterprise flag is read from the shared session at stop time.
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
