/*
 * Messenger message type that carries only its sender and adds no payload.
 */
using MvvmCross.Plugin.Messenger;

namespace Velrenia.MyScan.Shared.Advertisements
{
    public class ReadyForMediaMessages : MvxMessage
    {
        public ReadyForMediaMessages(object sender)
            : base(sender)
        {
        }
    }
}
