using Android.Views;

namespace Velrenia.MyScan.Shared.Droid
{
    public static class WindowExtensions
    {
        private static readonly SystemUiFlags _fullscreenUiFlags =
        SystemUiFlags.HideNavigation |
        SystemUiFlags.Fullscreen |
        SystemUiFlags.LayoutStable |
        SystemUiFlags.LayoutFullscreen |
        SystemUiFlags.ImmersiveSticky;

        public static void MakeFullscreenIfNotAlready(this Window window)
        {
            SystemUiFlags currentFlags = (SystemUiFlags)window.DecorView.SystemUiVisibility;

            // If the current flags do not include all our desired flags, work towards making the window fullscreen.
            if ((currentFlags & _fullscreenUiFlags) != _fullscreenUiFlags)
            {
                window.DecorView.SystemUiVisibility = (StatusBarVisibility)_fullscreenUiFlags;
            }
        }
    }
}
