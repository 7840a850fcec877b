using System.IO;

namespace VELRENIA.General.IO
{
    /// <summary>
    /// DirectoryInfo wrapper interface
    /// </summary>
    public interface IDirectoryInfoWrapper
    {
        /// <summary>
        /// Gets a value indicating whether the directory exists.
        /// </summary>
        bool Exists { get; }
        /// <summary>
        /// Gets the full path of the directory or file.
        /// </summary>
        string FullName { get; }
        /// <summary>
        /// Initialize the object with the given directory path.
        /// </summary>
        /// <param name="directory">The directory path.</param>
        void Initialize(string directory);
        /// <summary>
        /// Creates a directory.
        /// </summary>
        void Create();
        /// <summary>
        /// Gets a list of files in a given directory.
        /// </summary>
        /// <returns>The files in the directory.</returns>
        FileInfo[] GetFiles();
    }
}
