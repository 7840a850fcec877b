/*
 * An MvvmCross messenger message that can carry the core basket's ItemAddedEventArgs.
 */
using Velrenia.MyScan.Core.Baskets;
using MvvmCross.Plugin.Messenger;

namespace Velrenia.MyScan.Shared.Messages
{
    public class ItemAddedMessage : MvxMessage
    {
        public ItemAddedEventArgs ItemAddedArgs { get; }

        /// <summary>
        /// Using this constructor alone leaves ItemAddedArgs null.
        /// </summary>
        public ItemAddedMessage(object sender) : base(sender)
        {
        }

        public ItemAddedMessage(object sender, ItemAddedEventArgs itemAddedArgs) : this(sender)
        {
            ItemAddedArgs = itemAddedArgs;
        }
    }
}
