namespace VELRENIA.General.IO
{
    /// <summary>
    /// Interface of the files manager used to manage temp files.
    /// </summary>
    public interface ITempFileManager
    {
        /// <summary>
        /// Name of the base path where the file name will be resolved.
        /// </summary>
        string BasePath { get; set; }
        /// <summary>
        /// Get the name of the file that will be created.
        /// The name is included in the BasePath provided by the consuming application.
        /// </summary>
        /// <returns>The temporary file name.</returns>
        string GetTempFileName();
        /// <summary>
        /// Get the name of the path that has been created by the manager.
        /// </summary>
        /// <returns>The temporary path.</returns>
        string GetTempPath();
        /// <summary>
        /// Empty the temporary direectory.
        /// </summary>
        void EmptyDirectory();
        /// <summary>
        /// Delete a file in the temp directory.
        /// </summary>
        /// <param name="path">The path of the file that has to be deleted.</param>
        void DeleteTempFile(string path);
    }
}
