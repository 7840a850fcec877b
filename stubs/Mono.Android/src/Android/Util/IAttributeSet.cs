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
        int AttributeCount { get; }

        string GetAttributeName(int index);

        string GetAttributeValue(int index);

        /// <summary>The value of the attribute of that namespace ("http://schemas.android.com/apk/res/android" for android:) and name; null if there is none.</summary>
        string GetAttributeValue(string namespaceUri, string name);
    }
}
