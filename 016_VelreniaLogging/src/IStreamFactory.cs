/*
 * Supplies the writable stream for a path; the shifting writers append through it.
 */
using System.IO;

namespace Velrenia.Logging {
    public interface IStreamFactory {
        Stream GetStream(string path);
    }
}
