using System.IO;

namespace VELRENIA.General.IO
{
    public interface IDirectoryWrapper
    {
        /// <summary>
        /// Instance warpper for Directory.Exists method
        /// </summary>
        /// <param name="path">The path of the directory.</param>
        /// <returns>True if the directory already exist, otherwise, False.</returns>
        bool Exists(string path);
        /// <summary>
        /// Instance warpper for Directory.CreateDirectory method
        /// </summary>
        /// <param name="path">The path of the directory.</param>
        /// <returns>DirectoryInfo containing info about the directory.</returns>
        DirectoryInfo CreateDirectory(string path);
        void EmptyDirectory(string path);
    }
}
