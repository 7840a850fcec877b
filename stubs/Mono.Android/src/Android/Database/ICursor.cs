/*
 * Stand-in for Mono.Android's Android.Database.ICursor: a query result of a content provider (001 passes it only).
 */
using Android.Runtime;

namespace Android.Database
{
    [Register("android/database/Cursor")]
    public interface ICursor : IJavaObject
    {
    }
}
