/*
 * Stand-in for Mono.Android's Android.Content.IDialogInterface and its dismiss and cancel listeners.
 */
using Android.Runtime;

namespace Android.Content
{
    [Register("android/content/DialogInterface", DoNotGenerateAcw = true)]
    public interface IDialogInterface : IJavaObject
    {
        void Dismiss();

        void Cancel();
    }

    [Register("android/content/DialogInterface$OnDismissListener", DoNotGenerateAcw = true)]
    public interface IDialogInterfaceOnDismissListener : IJavaObject
    {
        void OnDismiss(IDialogInterface dialog);
    }

    [Register("android/content/DialogInterface$OnCancelListener", DoNotGenerateAcw = true)]
    public interface IDialogInterfaceOnCancelListener : IJavaObject
    {
        void OnCancel(IDialogInterface dialog);
    }
}
