/*
 * An MvvmCross messenger message that carries only its sender.
 */
using MvvmCross.Plugin.Messenger;

namespace Velrenia.MyScan.Shared.Messages
{
    public class AlertPopupDismissedMessage : MvxMessage
    {
        public AlertPopupDismissedMessage(object sender) : base(sender)
        {
        }
    }
}
