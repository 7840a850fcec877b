/*
 * Runs a stored delegate, with stored arguments, when the handle is disposed or finalized. This
 * lets a using block pair an acquire with its release. The callback is invoked late-bound through
 * DynamicInvoke and then dropped, so a successful run happens once.
 */
namespace VELRENIA.General
{
    using System;

    /// <summary>
    /// The dispose handle.
    /// </summary>
    public class DisposeHandle : IDisposable
    {
        /// <summary>
        /// The dispose callback.
        /// </summary>
        private Delegate disposeCallback;

        /// <summary>
        /// The dispose callback parameters.
        /// </summary>
        private object[] parameters;

        /// <summary>
        /// The disposed.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="DisposeHandle"/> class.
        /// </summary>
        /// <param name="disposeCallback">
        /// The dispose callback.
        /// </param>
        /// <param name="parameters">
        /// The parameters.
        /// </param>
        public DisposeHandle(Delegate disposeCallback, params object[] parameters)
        {
            // With no extra arguments, params yields an empty array, which fits a parameterless
            // Action such as ExclusiveDbConnection.Close.
            this.disposeCallback = disposeCallback;
            this.parameters = parameters;
        }

        /// <summary>
        /// The dispose.
        /// </summary>
        public void Dispose()
        {
            try
            {
                this.Dispose(true);
            }
            finally
            {
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// The destructor.
        /// </summary>
        ~DisposeHandle()
        {
            // If Dispose was never called, the callback runs here on the finalizer thread rather
            // than the thread that created the handle.
            this.Dispose(false);
        }

        /// <summary>
        /// The dispose method.
        /// </summary>
        /// <param name="disposing">
        /// Boolean true if the object is to be disposed; otherwise, false.
        /// </param>
        private void Dispose(bool disposing)
        {
            // if not already disposed out the callback
            if (!this.disposed)
            {
                Delegate disp = this.disposeCallback;
                if (disp != null)
                {
                    // DynamicInvoke wraps an exception from the callback in
                    // TargetInvocationException. If the callback throws, the lines below are
                    // skipped, so the callback can run again on a later Dispose.
                    disp.DynamicInvoke(this.parameters);
                }

                // make sure that garbage collection can unreference
                this.disposeCallback = null;
                // Clearing the delegate and arguments lets the objects they reference be collected
                // even while this handle stays alive.
                this.parameters = null;
            }

            this.disposed = true;
        }
    }
}
