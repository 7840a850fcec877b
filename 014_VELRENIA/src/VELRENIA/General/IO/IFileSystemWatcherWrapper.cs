using System.IO;

namespace VELRENIA.General.IO
{
    /// <summary>
    /// IFileSystemWatcher forwarder interface
    /// </summary>
    public interface IFileSystemWatcherWrapper
    {
        /// <summary>
        /// Event listener forwarder.
        /// </summary>
        event FileSystemEventHandler Changed;
        /// <summary>
        /// Gets or sets the directory to watch.
        /// </summary>
        string DirectoryToWatch { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether or not the event raising is enabled.
        /// </summary>
        bool EnableRaisingEvents { get; set; }
        /// <summary>
        /// File system watcher initialization
        /// </summary>
        /// <param name="directory">The directory to watch.</param>
        void Initialize(string directory);
    }
}
