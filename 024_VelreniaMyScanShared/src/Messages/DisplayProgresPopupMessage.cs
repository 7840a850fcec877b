/*
 * An MvvmCross messenger message that carries a DisplayAlertPopupEventArgs alongside its sender.
 */
using MvvmCross.Plugin.Messenger;

namespace Velrenia.MyScan.Shared.Messages
{
    public class DisplayProgresPopupMessage : MvxMessage
    {
        public DisplayAlertPopupEventArgs EventArgs { get; }

        public DisplayProgresPopupMessage(object sender, DisplayAlertPopupEventArgs eventArgs) : base(sender)
        {
            EventArgs = eventArgs;
        }
    }
}
