/*
 * Stand-in for the Support library's Android.Support.V4.App.FragmentActivity: an activity that hosts
 * fragments. Its fragments follow its lifecycle, and a <fragment android:name="..."/> element of its layout
 * becomes a fragment whose view takes the element's place.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Support.V4.App
{
    using View = Android.Views.View;

    [Register("android/support/v4/app/FragmentActivity", DoNotGenerateAcw = true)]
    public class FragmentActivity : Activity
    {
        private const string AndroidNs = "http://schemas.android.com/apk/res/android";
        private FragmentManager _fragmentManager;

        public FragmentManager SupportFragmentManager => _fragmentManager ??= new FragmentManager(this);

        internal bool IsStarted { get; private set; }

        internal bool IsResumed { get; private set; }

        public override View OnCreateView(View parent, string name, Context context, IAttributeSet attrs)
        {
            if (name != "fragment")
            {
                return base.OnCreateView(parent, name, context, attrs);
            }
            string className = attrs.GetAttributeValue(AndroidNs, "name") ?? attrs.GetAttributeValue(null, "class");
            string id = attrs.GetAttributeValue(AndroidNs, "id");
            var fragment = Fragment.Instantiate(className);
            return SupportFragmentManager.Add(fragment, null, id == null ? 0 : Resources.GetIdentifier(id.Substring(id.IndexOf('/') + 1), "id", null), attrs.GetAttributeValue(AndroidNs, "tag"));
        }

        protected override void OnStart()
        {
            base.OnStart();
            IsStarted = true;
            _fragmentManager?.DispatchStart();
        }

        protected override void OnResume()
        {
            base.OnResume();
            IsResumed = true;
            _fragmentManager?.DispatchResume();
        }

        protected override void OnPause()
        {
            _fragmentManager?.DispatchPause();
            IsResumed = false;
            base.OnPause();
        }

        protected override void OnStop()
        {
            _fragmentManager?.DispatchStop();
            IsStarted = false;
            base.OnStop();
        }

        protected override void OnDestroy()
        {
            _fragmentManager?.DispatchDestroy();
            base.OnDestroy();
        }
    }
}

namespace Android.Support.V7.App
{
    /// <summary>Stand-in for the Support library's AppCompatActivity: a fragment activity with the app-compat theme.</summary>
    [Register("android/support/v7/app/AppCompatActivity", DoNotGenerateAcw = true)]
    public class AppCompatActivity : V4.App.FragmentActivity
    {
    }

    /// <summary>Stand-in for the Support library's AppCompatDialogFragment.</summary>
    [Register("android/support/v7/app/AppCompatDialogFragment", DoNotGenerateAcw = true)]
    public class AppCompatDialogFragment : V4.App.DialogFragment
    {
    }
}
