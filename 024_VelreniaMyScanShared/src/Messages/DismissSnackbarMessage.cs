/*
 * An MvvmCross messenger message that carries only its sender.
 */
using MvvmCross.Plugin.Messenger;

namespace Velrenia.MyScan.Shared.Messages
{
    public class DismissSnackbarMessage : MvxMessage
    {
        public DismissSnackbarMessage(object sender) : base(sender)
        {
        }
    }
}
