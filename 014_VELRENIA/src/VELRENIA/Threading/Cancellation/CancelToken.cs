/*
 * Carries a cancellation flag that can be polled, waited on through a ManualResetEvent, or
 * observed through the CancellationRequested event. Cancel sets the flag, runs the handlers
 * synchronously on the calling thread and only then signals the handle, so waiters wake after the
 * handlers return.
 */
using System;
using System.Threading;

namespace VELRENIA.Threading.Cancellation
{
    public class CancelToken : IDisposable
    {
        public CancelToken(bool isCancellationRequested)
        {
            IsCancellationRequested = isCancellationRequested;
            // The event starts signalled when the token is created already cancelled, so a wait on
            // it returns at once.
            waitHandle = new ManualResetEvent(isCancellationRequested);
        }

        public bool IsCancellationRequested { get; private set; }

        public event EventHandler<CancelTokenArgs> CancellationRequested;

        public WaitHandle WaitHandle
        {
            get { return waitHandle; }
        }

        /// <summary>
        /// Each call raises the event again, even when the token is already cancelled.
        /// </summary>
        public void Cancel(bool forcedCancellation)
        {
            IsCancellationRequested = true;
            OnCancellationRequested();
            if (waitHandle != null)
            {
                waitHandle.Set();
            }
        }

        private void OnCancellationRequested()
        {
            var eventHandler = CancellationRequested;
            if (eventHandler != null)
                eventHandler(this, new CancelTokenArgs(this));
        }

        private volatile ManualResetEvent waitHandle;


        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
        }

        public void Dispose(bool disposed)
        {
            if (this.WaitHandle != null)
            {
                this.WaitHandle.Dispose();
            }
        }
        #endregion
    }
}
