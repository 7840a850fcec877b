/*
 * Event data for CancellationRequested, carrying the token that was cancelled.
 */
using System;

namespace VELRENIA.Threading.Cancellation
{
    public class CancelTokenArgs : EventArgs
    {
        public CancelToken Token { get; private set; }

        public CancelTokenArgs(CancelToken token)
        {
            Token = token;
        }
    }
}
