/*
 * An MvvmCross messenger message that carries only its sender.
 */
using MvvmCross.Plugin.Messenger;

namespace Velrenia.MyScan.Shared.Messages
{
    public class ItemRemoveMessage : MvxMessage
    {
        public ItemRemoveMessage(object sender) : base(sender)
        {
        }
    }
}
