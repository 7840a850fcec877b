using System;

namespace VELRENIA.General.IO
{
    /// <summary>
    /// Tells the handler of <see cref="SemaphoreMonitor.SemaphoreCreated"/> which semaphore file appeared, and lets it
    /// ask for the file to be deleted.
    /// </summary>
    public class SemaphoreEventArgs : EventArgs
    {
        public SemaphoreEventArgs(string fileName)
        {
            FileName = fileName;
        }

        /// <summary>
        /// The full path of the semaphore file.
        /// </summary>
        public string FileName { get; private set; }

        /// <summary>
        /// Set to true to have the monitor delete the file once the handler returns.
        /// </summary>
        public bool Delete { get; set; }
    }
}
