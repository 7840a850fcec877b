/*
 * A pop-up where the user picks a quantity of single bottles with a NumberPicker that is kept in
 * step with the view model's SelectedQuantity. OnCreate seeds the picker from the view model and
 * subscribes to ValueChanged, which writes each new value back, and OnDestroy removes that
 * subscription. If the activity is rebuilt from saved state, or stops on an enterprise device, it
 * closes itself instead of staying open.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Text;
using Android.Widget;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Velrenia.MyScan.Shared.ViewModels;
using View = Android.Views.View;

namespace Velrenia.MyScan.Shared.Droid.Views
{
    [MvxActivityPresentation]
    [Activity(
        Label = "PackagingSingleBottlesQuantitySelectionPopupView", Theme = "@style/ModalPopup", Name = "myScan.Droid.Views.PackagingSingleBottlesQuantitySelectionPopupView"
        , ScreenOrientation = ScreenOrientation.Landscape)]
    public class PackagingSingleBottlesQuantitySelectionPopupView : MvxAppCompatActivity<PackagingSingleBottlesQuantitySelectionPopupViewModel>
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            Velrenia.MyScan.Shared.Droid.Utils.MvxInitializerHelper.EnsureInitialized(ApplicationContext);

            base.OnCreate(savedInstanceState);

            if (savedInstanceState != null && savedInstanceState.ContainsKey("AppIsReloaded"))
            {
                ViewModel.Log(this.GetType().Name + "::OnCreate : App is recovered and this screen will be closed");
                // Finish only asks Android to close the activity. This method still goes on to set
                // the layout and the picker.
                this.Finish();
            }

            SetContentView(Resource.Layout.packaging_quantity_selection_popup);

            var numberPicker = FindViewById<NumberPicker>(Resource.Id.packaging_quantity_selection_number_picker);

            // With wrapping off, scrolling stops at the picker's minimum and maximum instead of
            // jumping from one end to the other.
            numberPicker.WrapSelectorWheel = false;
            // Set before subscribing to ValueChanged, so the handler only sees later changes.
            numberPicker.Value = ViewModel.SelectedQuantity;
            numberPicker.ValueChanged += Np_ValueChanged;
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            outState.PutBoolean("AppIsReloaded", true);
            base.OnSaveInstanceState(outState);
        }

        private void Np_ValueChanged(object sender, NumberPicker.ValueChangeEventArgs e)
        {
            // Copies the picker's current value into the view model on every change.
            ViewModel.SelectedQuantity = (sender as NumberPicker).Value; 
        }

        protected override void OnDestroy()
        {
            var numberPicker = FindViewById<NumberPicker>(Resource.Id.packaging_quantity_selection_number_picker);
            // Looks the picker up again, since no field keeps it, and detaches the handler before
            // base.OnDestroy runs.
            numberPicker.ValueChanged -= Np_ValueChanged;

            base.OnDestroy();
        }
		
		protected override void OnStop()
        {
            base.OnStop();
			
	       if(Session.Instance.IsEnterpriseDevice)
           {
               ViewModel.Log(this.GetType().Name + " - OnStop: Will call Finish next.");
               this.Finish(); 
           }
        }
    }
}
