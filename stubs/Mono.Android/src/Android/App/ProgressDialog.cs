/*
 * Stand-in for Mono.Android's Android.App.ProgressDialog: an alert dialog with a spinning progress bar.
 */
using Android.Content;
using Android.Runtime;
using Android.Widget;

namespace Android.App
{
    [Register("android/app/ProgressDialog", DoNotGenerateAcw = true)]
    public class ProgressDialog : AlertDialog
    {
        private readonly ProgressBar _progressBar;

        public ProgressDialog(Context context) : base(context)
        {
            _progressBar = new ProgressBar(context) { Id = Android.Resource.Id.Progress };
            ((LinearLayout)Window.ContentView).AddView(_progressBar);
        }

        public bool Indeterminate
        {
            get => _progressBar.Indeterminate;
            set => _progressBar.Indeterminate = value;
        }

        public void SetProgressStyle(ProgressDialogStyle style)
        {
        }
    }

    public enum ProgressDialogStyle
    {
        Spinner = 0,
        Horizontal = 1
    }
}
