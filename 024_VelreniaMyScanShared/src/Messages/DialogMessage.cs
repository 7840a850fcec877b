/*
 * An MvvmCross messenger message carrying a dialog's title, body text and button label.
 */
using MvvmCross.Plugin.Messenger;

namespace Velrenia.MyScan.Shared.Messages
{
    public class DialogMessage : MvxMessage
    {
        /// <summary>
        /// The private setters are assigned only in the constructor, so the three values stay fixed
        /// once the message is created.
        /// </summary>
        public string Title { get; private set; }
        public string Message { get; private set; }
        public string ButtonText { get; private set; }

        public DialogMessage(object sender, string title, string message, string buttonText) : base(sender)
        {
            Title = title;
            Message = message;
            ButtonText = buttonText;
        }
    }
}
