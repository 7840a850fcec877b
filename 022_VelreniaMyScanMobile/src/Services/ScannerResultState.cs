/*
 * Scan outcomes; Unknown comes first, so it is the default value.
 */
namespace Velrenia.MyScan.Mobile.Services
{
    public enum ScannerResultState
    {
        Unknown,
        Success,
        Canceled,
        Error
    }
}
