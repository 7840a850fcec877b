/*
 * Exposes the last messenger message that dialog handling processed.
 */
using MvvmCross.Plugin.Messenger;

namespace Velrenia.MyScan.Shared.Services
{
    public interface IDialogService
    {
        MvxMessage LastProcessedMessage { get; }
    }
}
