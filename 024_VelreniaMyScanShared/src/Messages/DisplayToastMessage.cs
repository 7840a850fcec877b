/*
 * An MvvmCross messenger message that carries toast arguments alongside its sender.
 */
using MvvmCross.Plugin.Messenger;

namespace Velrenia.MyScan.Shared.Messages
{
    public class DisplayToastMessage : MvxMessage
    {
        public DisplayToastEventArgs EventArgs { get; }

        public DisplayToastMessage(object sender,
                                        DisplayToastEventArgs eventArgs) : base(sender)
        {
            EventArgs = eventArgs;
        }
    }
}
