/*
 * Stand-in for Mono.Android's Android.App.AlertDialog and its Builder: a dialog with a title, a message and
 * up to three buttons. Its window holds them as views with Android's ids (android:id/title,
 * android:id/message, android:id/button1 positive, button2 negative, button3 neutral), so that the host
 * shows them and taps a button; a tapped button calls its handler and dismisses the dialog.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    [Register("android/app/AlertDialog", DoNotGenerateAcw = true)]
    public class AlertDialog : Dialog
    {
        private readonly LinearLayout _content;
        private readonly TextView _title;
        private readonly TextView _message;

        protected AlertDialog(Context context) : base(context)
        {
            _content = new LinearLayout(context);
            _title = new TextView(context) { Id = Android.Resource.Id.Title, Visibility = ViewStates.Gone };
            _message = new TextView(context) { Id = Android.Resource.Id.Message, Visibility = ViewStates.Gone };
            _content.AddView(_title);
            _content.AddView(_message);
            SetContentView(_content);
        }

        public void SetTitle(string title)
        {
            _title.Text = title;
            _title.Visibility = string.IsNullOrEmpty(title) ? ViewStates.Gone : ViewStates.Visible;
        }

        public void SetMessage(string message)
        {
            _message.Text = message;
            _message.Visibility = string.IsNullOrEmpty(message) ? ViewStates.Gone : ViewStates.Visible;
        }

        internal void SetButton(int id, string text, EventHandler<DialogClickEventArgs> handler)
        {
            var button = new Button(Context) { Id = id, Text = text };
            button.Click += (sender, e) =>
            {
                handler?.Invoke(this, new DialogClickEventArgs(id == Android.Resource.Id.Button1 ? -1 : id == Android.Resource.Id.Button2 ? -2 : -3));
                Dismiss();
            };
            _content.AddView(button);
        }

        [Register("android/app/AlertDialog$Builder", DoNotGenerateAcw = true)]
        public class Builder : Java.Lang.Object
        {
            private readonly Context _context;
            private string _title;
            private string _message;
            private bool _cancelable = true;
            private (string Text, EventHandler<DialogClickEventArgs> Handler)? _positive, _negative, _neutral;

            public Builder(Context context)
            {
                _context = context;
            }

            public Builder SetTitle(string title)
            {
                _title = title;
                return this;
            }

            public Builder SetMessage(string message)
            {
                _message = message;
                return this;
            }

            public Builder SetMessage(ISpanned message)
            {
                return SetMessage(message?.ToString());
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                _positive = (text, handler);
                return this;
            }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                _negative = (text, handler);
                return this;
            }

            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                _neutral = (text, handler);
                return this;
            }

            public Builder SetCancelable(bool cancelable)
            {
                _cancelable = cancelable;
                return this;
            }

            public AlertDialog Create()
            {
                var dialog = new AlertDialog(_context);
                dialog.SetTitle(_title);
                dialog.SetMessage(_message);
                dialog.SetCancelable(_cancelable);
                if (_positive != null)
                {
                    dialog.SetButton(Android.Resource.Id.Button1, _positive.Value.Text, _positive.Value.Handler);
                }
                if (_negative != null)
                {
                    dialog.SetButton(Android.Resource.Id.Button2, _negative.Value.Text, _negative.Value.Handler);
                }
                if (_neutral != null)
                {
                    dialog.SetButton(Android.Resource.Id.Button3, _neutral.Value.Text, _neutral.Value.Handler);
                }
                return dialog;
            }

            public AlertDialog Show()
            {
                var dialog = Create();
                dialog.Show();
                return dialog;
            }
        }
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            Which = which;
        }

        public int Which { get; }
    }
}
