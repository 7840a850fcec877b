/*
 * Stand-in for Mono.Android's Android.Widget.NumberPicker: picks a number between MinValue and MaxValue
 * (shown as the displayed values where they are set). The host sets its Value as a user turns the wheel.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    [Register("android/widget/NumberPicker", DoNotGenerateAcw = true)]
    public class NumberPicker : ViewGroup
    {
        private int _value;
        private string[] _displayedValues;

        public NumberPicker(Context context) : base(context)
        {
        }

        public NumberPicker(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int MinValue { get; set; }

        public int MaxValue { get; set; }

        public bool WrapSelectorWheel { get; set; } = true;

        public int Value
        {
            get => _value;
            set
            {
                int old = _value;
                _value = Math.Max(MinValue, Math.Min(MaxValue, value));
                if (old != _value)
                {
                    ValueChanged?.Invoke(this, new ValueChangeEventArgs(old, _value));
                }
            }
        }

        public event EventHandler<ValueChangeEventArgs> ValueChanged;

        public void SetDisplayedValues(string[] displayedValues)
        {
            _displayedValues = displayedValues;
        }

        internal override string DescribeContent()
        {
            string shown = _displayedValues != null && _value - MinValue < _displayedValues.Length ? _displayedValues[_value - MinValue] : _value.ToString();
            return shown + " (" + MinValue + ".." + MaxValue + ")";
        }

        public class ValueChangeEventArgs : EventArgs
        {
            public ValueChangeEventArgs(int oldVal, int newVal)
            {
                OldVal = oldVal;
                NewVal = newVal;
            }

            public int OldVal { get; }

            public int NewVal { get; }
        }
    }
}
