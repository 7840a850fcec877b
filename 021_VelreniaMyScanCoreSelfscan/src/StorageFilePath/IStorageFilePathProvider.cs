namespace Velrenia.MyScan.Core.Selfscan.StorageFilePath
{
    /// <summary>
    /// Provides definition and functionality on how to get a file path
    /// </summary>
    public interface IStorageFilePathProvider
    {
        /// <summary>
        /// Gets the path of a directory where a file is stored (based on this interface's implementation)
        /// </summary>
        /// <param name="fileName">Filename</param>
        /// <returns>File path</returns>
        string GetPath(string fileName);
    }
}
