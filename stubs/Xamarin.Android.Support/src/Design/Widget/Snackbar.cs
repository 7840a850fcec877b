/*
 * Stand-in for the Support Design library's Android.Support.Design.Widget.Snackbar: a message bar at the
 * bottom of the screen with an optional action. Shown, its view (a text, id snackbar_text, and an action
 * button, id snackbar_action) is added to the screen's content view, where the host sees and taps it; the
 * action runs its handler and dismisses the bar.
 */
using System;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.Support.Design.Widget
{
    [Register("android/support/design/widget/Snackbar", DoNotGenerateAcw = true)]
    public sealed class Snackbar : Java.Lang.Object
    {
        public const int LengthIndefinite = -2;
        public const int LengthShort = -1;
        public const int LengthLong = 0;

        private readonly ViewGroup _parent;
        private readonly Button _action;

        private Snackbar(ViewGroup parent, string text)
        {
            _parent = parent;
            var layout = new LinearLayout(parent.Context);
            layout.AddView(new TextView(parent.Context) { Id = parent.Resources.GetIdentifier("snackbar_text", "id", null), Text = text });
            _action = new Button(parent.Context) { Id = parent.Resources.GetIdentifier("snackbar_action", "id", null), Visibility = ViewStates.Gone };
            layout.AddView(_action);
            View = layout;
        }

        public View View { get; }

        /// <summary>A snackbar for the screen that the view is on: it shows in the screen's content view.</summary>
        public static Snackbar Make(View view, string text, int duration)
        {
            var parent = view.RootView.FindViewById(Android.Resource.Id.Content) as ViewGroup ?? (ViewGroup)view.RootView;
            return new Snackbar(parent, text);
        }

        public Snackbar SetAction(string text, Action<View> clickHandler)
        {
            _action.Text = text;
            _action.Visibility = ViewStates.Visible;
            _action.Click += (sender, e) =>
            {
                clickHandler(_action);
                Dismiss();
            };
            return this;
        }

        public Snackbar SetActionTextColor(Color color)
        {
            return this;
        }

        public void Show()
        {
            if (View.Parent == null)
            {
                _parent.AddView(View);
            }
        }

        public void Dismiss()
        {
            View.Parent?.RemoveView(View);
        }
    }
}
