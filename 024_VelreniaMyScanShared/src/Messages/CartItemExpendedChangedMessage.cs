/*
 * An MvvmCross messenger message that reports two independent flags, one for the last cart item
 * expanding and one for it collapsing.
 */
using MvvmCross.Plugin.Messenger;

namespace Velrenia.MyScan.Shared.Messages
{
    public class CartItemExpendedChangedMessage : MvxMessage
    {
        public bool IsLastItemExpanded { get; }
        
        public bool IsLastItemCollapsed { get; }

        /// <summary>
        /// Each underscore-prefixed argument is copied straight into the read-only property of the
        /// same meaning.
        /// </summary>
        public CartItemExpendedChangedMessage(object sender, bool _isLastItemExpanded, bool _isLastItemCollapsed) : base(sender)
        {
            IsLastItemExpanded = _isLastItemExpanded;
            IsLastItemCollapsed = _isLastItemCollapsed;
        }
    }
}
