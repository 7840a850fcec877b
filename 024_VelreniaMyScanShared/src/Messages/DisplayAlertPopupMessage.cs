/*
 * An MvvmCross messenger message that carries popup arguments plus an optional extra string.
 */
using MvvmCross.Plugin.Messenger;

namespace Velrenia.MyScan.Shared.Messages
{
    public class DisplayAlertPopupMessage : MvxMessage
    {
        public DisplayAlertPopupEventArgs EventArgs { get; }

        public string SpecialPopupArgument { get; }

        /// <summary>
        /// specialPopupArgument defaults to null when omitted.
        /// </summary>
        public DisplayAlertPopupMessage(object sender, DisplayAlertPopupEventArgs eventArgs, string specialPopupArgument=null) 
            : base(sender)
        {
            EventArgs = eventArgs;
            SpecialPopupArgument = specialPopupArgument;
        }
    }
}
