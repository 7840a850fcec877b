/*
 * Toast arguments with a message and a flag. The flag is set from the enableBarcodeScannerAtClose
 * argument and exposed as ShowLongToastMessage.
 */
namespace Velrenia.MyScan.Shared.Messages
{
    public class DisplayToastEventArgs
    {
        public DisplayToastEventArgs(
            string message = null,
            bool enableBarcodeScannerAtClose = false
        )
        {
            Message = message;
            ShowLongToastMessage = enableBarcodeScannerAtClose;
        }

        public string Message { get; }

        public bool ShowLongToastMessage { get; }
    }
}
