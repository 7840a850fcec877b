/*
 * Hides the soft keyboard for an activity, using the focused view's window token or, when nothing
 * has focus, the given TextView's.
 */
using Android.App;
using Android.Content;
using Android.Views.InputMethods;
using Android.Widget;

namespace Velrenia.MyScan.Shared.Droid.Utils
{
    public static class Keyboard
    {
        public static void HideSoftKeyboard(Activity activity, TextView text = null)
        {
            var inputManager = (InputMethodManager)activity.GetSystemService(Context.InputMethodService);
            // Nothing happens unless an editor is connected, nor when there is neither a focused
            // view nor a TextView.
            if (inputManager.IsAcceptingText)
            {
                if (activity.CurrentFocus != null)
                {
                    inputManager.HideSoftInputFromWindow(activity.CurrentFocus.WindowToken, 0);
                }
                else if (text != null)
                {
                    inputManager.HideSoftInputFromWindow(text.WindowToken, 0);
                }
            }
        }
    }
}
