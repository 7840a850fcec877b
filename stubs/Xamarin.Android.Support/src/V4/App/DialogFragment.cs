/*
 * Stand-in for the Support library's Android.Support.V4.App.DialogFragment: a fragment shown in its own
 * dialog. Show adds it to the fragment manager: its dialog (OnCreateDialog) gets the fragment's view and is
 * shown while the fragment is started; Dismiss, or the dialog going away, removes the fragment. Showing and
 * dismissing are fragment transactions, which run on the main thread after the caller's work.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.Support.V4.App
{
    using View = Android.Views.View;

    [Register("android/support/v4/app/DialogFragment", DoNotGenerateAcw = true)]
    public class DialogFragment : Fragment
    {
        public const int StyleNormal = 0;

        private bool _dismissed;

        public Dialog Dialog { get; private set; }

        public void SetStyle(int style, int theme)
        {
        }

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            return new Dialog(Activity);
        }

        /// <summary>Shows the dialog fragment; as a fragment transaction, this happens on the main thread after the caller's work.</summary>
        public void Show(FragmentManager manager, string tag)
        {
            new Handler(Looper.MainLooper).Post(() => manager.Add(this, null, 0, tag));
        }

        public void Dismiss()
        {
            if (!_dismissed)
            {
                _dismissed = true;
                new Handler(Looper.MainLooper).Post(() => FragmentManager?.Remove(this));
            }
        }

        internal override View PerformCreateView(ViewGroup container)
        {
            Dialog = OnCreateDialog(null);
            var view = base.PerformCreateView(null);
            if (view != null)
            {
                Dialog.SetContentView(view);
            }
            Dialog.DismissEvent += (sender, e) => Dismiss();
            return null;
        }

        internal override void PerformStart()
        {
            Dialog.Show();
            base.PerformStart();
        }

        internal override void PerformStop()
        {
            base.PerformStop();
            Dialog.Dismiss();
        }
    }
}
