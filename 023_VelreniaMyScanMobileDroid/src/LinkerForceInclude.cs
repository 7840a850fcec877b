/*
 * Touches members of widgets and MvvmCross list types so that the linker sees them used in code.
 * MvvmCross binding reaches these members by reflection and never names them directly. Each method
 * reads or writes one property or attaches one handler and has no other effect.
 */
using Android.Widget;
using Android.Support.V7.Widget;
using MvvmCross.Droid.Support.V7.RecyclerView;

namespace Velrenia.MyScan.Mobile.Droid {
    class LinkerForceInclude {
        LinkerForceInclude() {
        }
        /// <summary>
        /// Flipping Checked and subscribing CheckedChange keeps both the property setter and the
        /// event that a two-way Checked binding needs.
        /// </summary>
        void IncludeChecked(ToggleButton button) {
            button.Checked = !button.Checked;
            button.CheckedChange += (sender, args) => {
                button.Checked = !button.Checked;
            };
        }

        public void Include(Switch @switch) {
            @switch.Checked = !@switch.Checked;
            @switch.CheckedChange += (sender, args) => {
                @switch.Checked = !@switch.Checked;
            };
        }

        /// <summary>
        /// Assigning each value to itself references both the getter and the setter of MinValue and
        /// MaxValue.
        /// </summary>
        public void IncludeNumberPickerMinMaxValue(NumberPicker numberPicker) {
            numberPicker.MinValue = numberPicker.MinValue;
            numberPicker.MaxValue = numberPicker.MaxValue;
        }

        /// <summary>
        /// The empty Click and LongClick handlers exist only so that both events on the item view,
        /// and ItemsSource and Click on the list, are referenced.
        /// </summary>
        public void Include(RecyclerView.ViewHolder vh, MvxRecyclerView list) {
            vh.ItemView.Click += (sender, args) => {
            };
            vh.ItemView.LongClick += (sender, args) => {
            };

            list.ItemsSource = null;
            list.Click += (sender, args) => {
            };
        }
    }
}
