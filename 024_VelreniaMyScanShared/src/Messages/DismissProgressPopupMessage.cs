/*
 * An MvvmCross messenger message that carries a DisplayAlertPopupEventArgs alongside its sender.
 */
using MvvmCross.Plugin.Messenger;

namespace Velrenia.MyScan.Shared.Messages
{
    public class DismissProgressPopupMessage : MvxMessage
    {
        public DisplayAlertPopupEventArgs EventArgs { get; }

        public DismissProgressPopupMessage(object sender, DisplayAlertPopupEventArgs eventArgs) : base(sender)
        {
            EventArgs = eventArgs;
        }
    }
}
