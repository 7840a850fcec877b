/*
 * Stand-in for the reader SDK's com.renrino.dms.readers.ReaderOptions: the settings of a reader; 010 uses
 * the defaults.
 */
using Android.Runtime;

namespace Com.Renrino.Dms.Readers
{
    [Register("com/renrino/dms/readers/ReaderOptions", DoNotGenerateAcw = true)]
    public class ReaderOptions : Java.Lang.Object
    {
    }
}
