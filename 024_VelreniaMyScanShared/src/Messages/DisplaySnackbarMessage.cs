/*
 * An MvvmCross messenger message that carries snackbar arguments alongside its sender.
 */
using MvvmCross.Plugin.Messenger;

namespace Velrenia.MyScan.Shared.Messages
{
    public class DisplaySnackbarMessage : MvxMessage
    {
        public DisplaySnackbarMessageArgs EventArgs { get; }

        public DisplaySnackbarMessage(object sender,
                                        DisplaySnackbarMessageArgs eventArgs) : base(sender)
        {
            EventArgs = eventArgs;
        }
    }
}
