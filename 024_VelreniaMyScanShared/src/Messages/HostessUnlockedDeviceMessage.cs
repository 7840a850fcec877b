/*
 * An MvvmCross messenger message that carries only its sender.
 */
using MvvmCross.Plugin.Messenger;

namespace Velrenia.MyScan.Shared.Messages
{
    public class HostessUnlockedDeviceMessage : MvxMessage
    {
        public HostessUnlockedDeviceMessage(object sender) : base(sender)
        {
        }
    }
}
