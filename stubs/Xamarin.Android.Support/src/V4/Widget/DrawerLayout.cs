/*
 * Stand-in for the Support library's Android.Support.V4.Widget.DrawerLayout: a screen with drawers that
 * slide in from its edges. Its first child is the content; each further child is a drawer, hidden until
 * opened.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Support.V4.Widget
{
    using View = Android.Views.View;

    [Register("android/support/v4/widget/DrawerLayout", DoNotGenerateAcw = true)]
    public class DrawerLayout : ViewGroup
    {
        public DrawerLayout(Context context) : base(context)
        {
        }

        public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public override void AddView(View child)
        {
            if (ChildCount > 0)
            {
                child.Visibility = ViewStates.Gone;
            }
            base.AddView(child);
        }

        public void OpenDrawer(int gravity)
        {
            SetDrawersVisibility(ViewStates.Visible);
        }

        public void CloseDrawer(int gravity)
        {
            SetDrawersVisibility(ViewStates.Gone);
        }

        private void SetDrawersVisibility(ViewStates visibility)
        {
            for (int i = 1; i < ChildCount; i++)
            {
                GetChildAt(i).Visibility = visibility;
            }
        }
    }
}
