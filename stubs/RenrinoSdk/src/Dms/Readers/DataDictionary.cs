/*
 * Stand-in for the reader SDK's com.renrino.dms.readers.DataDictionary: metadata of a read payload (the binding passes it only).
 */
using Android.Runtime;

namespace Com.Renrino.Dms.Readers
{
    [Register("com/renrino/dms/readers/DataDictionary", DoNotGenerateAcw = true)]
    public class DataDictionary : Java.Lang.Object
    {
    }
}
