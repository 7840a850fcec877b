using System.IO;

namespace VELRENIA.General.IO
{
    /// <summary>
    /// System.IO.Path forwarder interface.
    /// </summary>
    public interface IPathWrapper
    {
        /// <summary>
        /// Calls GetDirectoryName on the underlying Path class. 
        /// </summary>
        /// <param name="path">string containing path</param>
        /// <returns>string containing directory name</returns>
        string GetDirectoryName(string path);
        /// <summary>
        /// Calls Combine on the underlying Path class. 
        /// </summary>
        /// <param name="paths">string containing paths</param>
        /// <returns>string containing concatenated paths</returns>
        string Combine(params string[] paths);
    }
}
