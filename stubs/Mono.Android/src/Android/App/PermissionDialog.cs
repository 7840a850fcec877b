/*
 * Stand-in for Android's runtime permission dialog (the system's package installer asks the user): "Allow"
 * (android:id/button1) or "Deny" (android:id/button2). The system keeps the answer (AndroidHost), and the
 * activity that asked gets it in OnRequestPermissionsResult.
 */
using System.Linq;
using Android.Content.PM;

namespace Android.App
{
    internal sealed class PermissionDialog : AlertDialog
    {
        public PermissionDialog(Activity activity, string[] permissions, int requestCode) : base(activity)
        {
            SetTitle("Allow " + activity.PackageName + " to use " + string.Join(", ", permissions.Select(p => p.Substring(p.LastIndexOf('.') + 1))) + "?");
            SetCancelable(false);
            SetButton(Android.Resource.Id.Button1, "Allow", (sender, e) => Answer(activity, permissions, requestCode, true));
            SetButton(Android.Resource.Id.Button2, "Deny", (sender, e) => Answer(activity, permissions, requestCode, false));
        }

        private static void Answer(Activity activity, string[] permissions, int requestCode, bool granted)
        {
            foreach (var permission in permissions)
            {
                AndroidHost.SetPermission(permission, granted);
            }
            activity.OnRequestPermissionsResult(requestCode, permissions, permissions.Select(p => granted ? Permission.Granted : Permission.Denied).ToArray());
        }
    }
}
