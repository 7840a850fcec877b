/*
 * Shows a modal number picker whose entries come from the view model's DisplayValues and writes
 * each picked index back to SelectedValue. It closes itself when re-created from its own saved
 * state, and on enterprise devices when stopped.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using MvvmCross;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Plugin.Messenger;
using Velrenia.MyScan.Shared.Advertisements;
using Velrenia.MyScan.Shared.ViewModels;

namespace Velrenia.MyScan.Shared.Droid.Views
{
    [MvxActivityPresentation]
	[Activity(Label = "PackagingCrateSelectionPopupView", Theme = "@style/ModalPopup", Name = "myScan.Droid.Views.PackagingCrateSelectionPopupView", ScreenOrientation = ScreenOrientation.Portrait)]
    public class PackagingCrateSelectionPopupView : MvxAppCompatActivity<PackagingCrateSelectionPopupViewModel>
    {
        /// <summary>
        /// Kept as a field so OnDestroy can detach the ValueChanged handler.
        /// </summary>
        private NumberPicker _numberPicker;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            Utils.MvxInitializerHelper.EnsureInitialized(this.ApplicationContext);
            base.OnCreate(savedInstanceState);

            if (savedInstanceState != null && savedInstanceState.ContainsKey("AppIsReloaded"))
            {
                ViewModel.Log($"{GetType().Name}::OnCreate : App is recovered and this screen will be closed");
                Finish();
            }

            SetContentView(Resource.Layout.packaging_crate_selection_popup);

            _numberPicker = FindViewById<NumberPicker>(Resource.Id.packaging_crate_selection_number_picker);
            if (_numberPicker != null)
            {
                _numberPicker.ValueChanged += NumberPicker_ValueChanged;

                // With null or empty DisplayValues, the picker keeps the range it already has.
                if (ViewModel.DisplayValues != null && ViewModel.DisplayValues.Length > 0)
                {
                    _numberPicker.SetDisplayedValues(ViewModel.DisplayValues);
                    // The top value is the last index, so picker values map onto DisplayValues
                    // positions; three labels give a maximum of 2.
                    _numberPicker.MaxValue = ViewModel.DisplayValues.Length - 1;
                }
            }
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            outState.PutBoolean("AppIsReloaded", true);
            base.OnSaveInstanceState(outState);
        }

        private void NumberPicker_ValueChanged(object sender, NumberPicker.ValueChangeEventArgs e)
        {
            // Stores the index of the chosen label, not the label text.
            ViewModel.SelectedValue = ((NumberPicker)sender).Value;
        }

        protected override void OnDestroy()
        {
            // Used without a null check, so this relies on the picker having been found in
            // OnCreate.
            _numberPicker.ValueChanged -= NumberPicker_ValueChanged;
            base.OnDestroy();
        }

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
