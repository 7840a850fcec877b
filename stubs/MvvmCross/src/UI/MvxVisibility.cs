/*
 * Stand-in for MvvmCross.UI.MvxVisibility: the platform-neutral visibility that the Visibility
 * plugin's converters give and each platform maps to its own.
 */
namespace MvvmCross.UI
{
    public enum MvxVisibility
    {
        Visible,
        Collapsed,
        Hidden
    }
}
