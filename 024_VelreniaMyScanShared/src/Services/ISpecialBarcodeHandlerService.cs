/*
 * Diagnostic hooks that export logcat and show or return application information.
 */
namespace Velrenia.MyScan.Shared.Services
{
    public interface ISpecialBarcodeHandlerService
    {
        void WriteLogcatToSdCard();
        void ShowApplicationInformation();
        object GetApplicationInformation();
    }
}
