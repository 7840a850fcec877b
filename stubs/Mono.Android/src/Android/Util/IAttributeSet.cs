/*
 * Stand-in for Mono.Android's Android.Util.IAttributeSet: the attributes of a view element in a layout,
 * which the layout inflater hands to the view's constructor.
 */
using Android.Runtime;

namespace Android.Util
{
    [Register("android/util/AttributeSet")]
    public interface IAttributeSet : IJavaObject
    {
    }
}
