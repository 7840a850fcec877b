/*
 * Shows the server endpoint and store number held by CurrentStoreDataViewModel and offers a button
 * that runs the QR-scan command. OnCreate fills the labels once from the view model.
 * PropertyChanged then rewrites them when ServerUri or StoreId changes. OnDestroy removes the
 * button's click listener, and Back is ignored.
 */
using Android.App;
using Android.Text;
using Android.Widget;
using Velrenia.MyScan.Mobile.ViewModels;
using Velrenia.MyScan.Shared.ViewModels;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.WeakSubscription;
using System;
using System.ComponentModel;
using Android.OS;
using Android.Views;
using Button = Android.Widget.Button;
using Velrenia.MyScan.Shared.Droid.Utils;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Plugin.Visibility;
using MvvmCross;
using MvvmCross.Droid.Support.V7.AppCompat;

namespace Velrenia.MyScan.Mobile.Droid.Views
{
    [MvxActivityPresentation]
    [Activity(Label = "CurrentStoreDataScreenView",
        Theme = "@style/AppTheme",
        Name = "velrenia.MyScan.Mobile.Droid.Views.CurrentStoreDataScreenView",
        ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class CurrentStoreDataScreenView : MvxAppCompatActivity<CurrentStoreDataViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            // Runs before base.OnCreate, so initialization is in place before the base activity
            // resolves its view model.
            MvxInitializerHelper.EnsureInitialized(ApplicationContext);
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.current_store_data_screen);
            var view = ViewModel;
            // A weak subscription, so the view model's event does not keep this activity alive.
            view.WeakSubscribe(PropertyChanged);
            var buttonHeader = FindViewById<Button>(Resource.Id.currentStoreDataLinkText);
            buttonHeader.Text = ViewModel.TextSource.GetText("current_store_data_scan_new_qr_code_text");
            buttonHeader.Click += ButtonScan_Click;

            // Both values must be non-empty to show data. Otherwise only the endpoint label
            // changes, to the no-data text, and the other three views keep their layout text.
            if (!string.IsNullOrEmpty(ViewModel.ServerUri) && !string.IsNullOrEmpty(ViewModel.StoreId))
            {
                FindViewById<TextView>(Resource.Id.tv_current_data_endpoint_text).Text = ViewModel.TextSource.GetText("current_store_data_current_endpoint_text");
                FindViewById<TextView>(Resource.Id.tv_current_data_current_endpoint).Text = ViewModel.ServerUri;
                FindViewById<TextView>(Resource.Id.tv_current_data_store_text).Text = ViewModel.TextSource.GetText("current_store_data_store_number_text");
                FindViewById<TextView>(Resource.Id.tv_current_data_store_number).Text = ViewModel.StoreId;
            }
            else
            {
                FindViewById<TextView>(Resource.Id.tv_current_data_endpoint_text).Text = ViewModel.TextSource.GetText("current_store_data_no_data_available_text");
            }
        }

        /// <summary>
        /// Each property refreshes only its own label and value pair, and other property names are
        /// ignored. A ServerUri change also replaces an earlier no-data text with the endpoint
        /// caption.
        /// </summary>
        private void PropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (propertyChangedEventArgs.PropertyName == nameof(CurrentStoreDataViewModel.ServerUri))
            {
                FindViewById<TextView>(Resource.Id.tv_current_data_endpoint_text).Text = ViewModel.TextSource.GetText("current_store_data_current_endpoint_text");
                FindViewById<TextView>(Resource.Id.tv_current_data_current_endpoint).Text = ViewModel.ServerUri;
            }
            else if (propertyChangedEventArgs.PropertyName == nameof(CurrentStoreDataViewModel.StoreId))
            {
                FindViewById<TextView>(Resource.Id.tv_current_data_store_text).Text = ViewModel.TextSource.GetText("current_store_data_store_number_text");
                FindViewById<TextView>(Resource.Id.tv_current_data_store_number).Text = ViewModel.StoreId;
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            var buttonHeader = FindViewById<Button>(Resource.Id.currentStoreDataLinkText);
            // Clears the listener that Click += installed on the button.
            buttonHeader.SetOnClickListener(null);
        }

        private void ButtonScan_Click(object sender, EventArgs e)
        {
            // If the command is null, a click does nothing.
            ViewModel.ScanStoreDataQRCodeCommand?.Execute();
        }

        /// <summary>
        /// Leaving this empty keeps the Back button from closing the screen.
        /// </summary>
        public override void OnBackPressed()
        {
            //Do nothing
        }
    }
}
