using System.IO;

namespace VELRENIA.General.IO
{
    public interface IFileWrapper
    {
        /// <summary>
        /// Open the file at the specified path and read all text from it.
        /// </summary>
        /// <param name="filename">File path</param>
        /// <returns>The file content.</returns>
        string ReadAllText(string filename);
        /// <summary>
        /// Create or overwrite the file at the specified path.
        /// </summary>
        /// <param name="path">File path</param>
        /// <returns>File stream</returns>
        FileStream Create(string path);
        /// <summary>
        /// Delete the file at the specified path
        /// </summary>
        /// <param name="path">File path</param>
        void Delete(string path);
    }
}
