/*
 * Messenger message that signals the side menu to close; it carries only its sender.
 */
using MvvmCross.Plugin.Messenger;

namespace Velrenia.MyScan.Mobile.Messages
{
    public class DismissSideMenuMessage : MvxMessage
    {
        public DismissSideMenuMessage(object sender) : base(sender)
        {
        }
    }
}
