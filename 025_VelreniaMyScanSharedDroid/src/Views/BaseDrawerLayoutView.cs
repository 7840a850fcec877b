/*
 * Base activity for screens with a side drawer. Subclasses supply the layout through
 * GetLayoutResourceId, and OnCreate inflates it and wires the drawer button, whose click opens the
 * drawer from the left edge. The drawer closes again whenever the activity pauses. The screen
 * ignores the back key, announces readiness for media messages on start, records its own type in
 * the session on stop and finishes on stop for enterprise devices. Permission results go to a
 * callback taken from the IoC container.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Widget;
using MvvmCross;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.ViewModels;
using MvvmCross.Plugin.Messenger;
using Velrenia.MyScan.Shared.Advertisements;
using Velrenia.MyScan.Shared.ViewModels;

namespace Velrenia.MyScan.Shared.Droid.Views
{
    public abstract class BaseDrawerLayoutView<TViewModel> : MvxAppCompatActivity<TViewModel>
        where TViewModel : class, IMvxViewModel
    {
        private DrawerLayout _drawerLayout;
        private ImageButton _drawerButton;

        /// <summary>
        /// The layout inflated in OnCreate should contain drawerLayout and drawerButton; if either
        /// is missing, only that part of the drawer behaviour is skipped.
        /// </summary>
        protected abstract int GetLayoutResourceId();

        protected override void OnCreate(Bundle bundle)
        {
            Utils.MvxInitializerHelper.EnsureInitialized(this.ApplicationContext);
            base.OnCreate(bundle);
            SetContentView(GetLayoutResourceId());

            InitializeDrawerLayout();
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
                // The log goes through a cast to BaseDrawerLayoutViewModel, so view models of
                // another type produce no log line.
                messenger.Publish(new ReadyForMediaMessages(this));
                ( ViewModel as BaseDrawerLayoutViewModel)?.Log($"{ GetType().Name} PublishReadyForMediaMessages: IMvxMessenger Message ReadyForMediaMessages was sent.");
            }
            else
            {
                (ViewModel as BaseDrawerLayoutViewModel)?.Log($"{ GetType().Name} PublishReadyForMediaMessages: IMvxMessenger could not be resolved.");
            }
        }

        private void InitializeDrawerLayout()
        {
            var viewModel = (ViewModel as BaseDrawerLayoutViewModel);
            var showSideMenu = viewModel?.IsEnterpriseDevice != true;
            _drawerLayout = FindViewById<DrawerLayout>(Resource.Id.drawerLayout);
            _drawerButton = FindViewById<ImageButton>(Resource.Id.drawerButton);

            if (_drawerButton != null)
            {
                _drawerButton.Click += DrawerButton_Click;
            }
        }

        private void DrawerButton_Click(object sender, EventArgs e)
        {
            _drawerLayout?.OpenDrawer((int)GravityFlags.Left);
        }

        protected override void OnPause()
        {
            // Closing the drawer on pause means the screen comes back with the drawer shut.
            _drawerLayout?.CloseDrawer((int)GravityFlags.Left);
            base.OnPause();
        }

        public override void OnBackPressed() { }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            // Permission results bypass the base implementation and go to whatever
            // IOnRequestPermissionsResultCallback is registered in the IoC container.
            Mvx.IoCProvider.Resolve<ActivityCompat.IOnRequestPermissionsResultCallback>().OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        protected override void OnStop()
        {
            base.OnStop();

            // Stores the concrete activity class, not a view model type. It is written on every
            // stop, before any Finish.
            Session.Instance.PreviousViewModel = GetType();

            if (Session.Instance.IsEnterpriseDevice)
            {
                (ViewModel as BaseDrawerLayoutViewModel)?.Log($"{GetType().Name}  OnStop: Will call Finish next.");
                Finish();
            }
        }

        protected override void OnDestroy()
        {
            // Removes the handler added in InitializeDrawerLayout, under the same null check.
            if (_drawerButton != null)
            {
                _drawerButton.Click -= DrawerButton_Click;
            }

            base.OnDestroy();
        }
    }
}
