/*
 * Stand-in for Mono.Android's Android.Widget.TextView, EditText, Button and CheckedTextView: views that show
 * a text (android:text, android:hint), which the user types into (an edit text) and acts on with the
 * keyboard's action key (OnEditorAction).
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Widget
{
    [Register("android/widget/TextView", DoNotGenerateAcw = true)]
    public class TextView : View
    {
        private string _text = string.Empty;

        public TextView(Context context) : base(context)
        {
        }

        public TextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _text = ResourceTable.Resolve(attrs?.GetAttributeValue(AndroidNs, "text")) ?? string.Empty;
            Hint = ResourceTable.Resolve(attrs?.GetAttributeValue(AndroidNs, "hint"));
        }

        public string Text
        {
            get => _text;
            set
            {
                string text = value ?? string.Empty;
                if (_text != text)
                {
                    _text = text;
                    TextChanged?.Invoke(this, new TextChangedEventArgs(text));
                    AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs());
                }
            }
        }

        public ISpanned TextFormatted
        {
            get => new SpannedString(Text);
            set => Text = value?.ToString();
        }

        public string Hint { get; set; }

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

        public event EventHandler<EditorActionEventArgs> EditorAction;

        public void SetTextSize(ComplexUnitType unit, float size)
        {
        }

        public void SetTextColor(Color color)
        {
        }

        /// <summary>The user presses the keyboard's action key (Done, ...) in this view.</summary>
        public void OnEditorAction(ImeAction actionCode)
        {
            EditorAction?.Invoke(this, new EditorActionEventArgs(actionCode));
        }

        internal override string DescribeContent()
        {
            return Text.Length > 0 ? Text : Hint ?? string.Empty;
        }

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(ImeAction actionId)
            {
                ActionId = actionId;
            }

            public ImeAction ActionId { get; }

            public bool Handled { get; set; }
        }
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(string text)
        {
            Text = text;
        }

        public string Text { get; }
    }

    public class AfterTextChangedEventArgs : EventArgs
    {
    }

    [Register("android/widget/EditText", DoNotGenerateAcw = true)]
    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
        }

        public EditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    [Register("android/widget/Button", DoNotGenerateAcw = true)]
    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
        }

        public Button(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    [Register("android/widget/CheckedTextView", DoNotGenerateAcw = true)]
    public class CheckedTextView : TextView
    {
        public CheckedTextView(Context context) : base(context)
        {
        }

        public CheckedTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Checked = attrs?.GetAttributeValue(AndroidNs, "checked") == "true";
        }

        public bool Checked { get; set; }

        internal override string DescribeContent()
        {
            return (Checked ? "[x] " : "[ ] ") + base.DescribeContent();
        }
    }

    public class CompoundButton
    {
        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked)
            {
                IsChecked = isChecked;
            }

            public bool IsChecked { get; }
        }
    }
}
