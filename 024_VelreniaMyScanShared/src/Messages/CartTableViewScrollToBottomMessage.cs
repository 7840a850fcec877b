/*
 * An MvvmCross messenger message with no payload besides its sender.
 */
using MvvmCross.Plugin.Messenger;

namespace Velrenia.MyScan.Shared.Messages
{
    public class CartTableViewScrollToBottomMessage : MvxMessage
    {
        public CartTableViewScrollToBottomMessage(object sender) : base(sender)
        {
        }
    }
}
