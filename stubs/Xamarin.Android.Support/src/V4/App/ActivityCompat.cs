/*
 * Stand-in for the Support library's Android.Support.V4.App.ActivityCompat and V4.Content.ContextCompat:
 * runtime permissions and resources the same way on every Android version.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;

namespace Android.Support.V4.App
{
    [Register("android/support/v4/app/ActivityCompat", DoNotGenerateAcw = true)]
    public class ActivityCompat : Java.Lang.Object
    {
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode)
        {
            activity.RequestPermissions(permissions, requestCode);
        }

        public static bool ShouldShowRequestPermissionRationale(Activity activity, string permission)
        {
            return activity.ShouldShowRequestPermissionRationale(permission);
        }

        [Register("android/support/v4/app/ActivityCompat$OnRequestPermissionsResultCallback", DoNotGenerateAcw = true)]
        public interface IOnRequestPermissionsResultCallback : IJavaObject
        {
            void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults);
        }
    }
}

namespace Android.Support.V4.Content
{
    [Register("android/support/v4/content/ContextCompat", DoNotGenerateAcw = true)]
    public class ContextCompat : Java.Lang.Object
    {
        public static Permission CheckSelfPermission(Context context, string permission)
        {
            return context.CheckSelfPermission(permission);
        }

        public static int GetColor(Context context, int id)
        {
            return context.Resources.GetColor(id);
        }
    }
}
