/*
 * Stand-in for Mono.Android's Android.Widget.Toast: a short message over the screen; shown, it is noted for
 * the host (AndroidHost.Toasts).
 */
using Android.App;
using Android.Content;
using Android.Runtime;

namespace Android.Widget
{
    [Register("android/widget/Toast", DoNotGenerateAcw = true)]
    public class Toast : Java.Lang.Object
    {
        private readonly string _text;

        private Toast(string text)
        {
            _text = text;
        }

        public static Toast MakeText(Context context, string text, ToastLength duration)
        {
            return new Toast(text);
        }

        public void Show()
        {
            AndroidHost.AddToast(_text);
        }
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1
    }
}
