/*
 * Opens or creates the file for read/write, letting others read or delete it meanwhile.
 */
using System.IO;

namespace Velrenia.Logging {
    public class FileStreamFactory : IStreamFactory {
        public Stream GetStream(string path) {
            return File.Open(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read | FileShare.Delete);
        }
    }
}
