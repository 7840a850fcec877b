using ICSharpCode.SharpZipLib.Zip;

namespace VELRENIA.General.VelreniaSharpZipLib.Zip
{
    /// <summary>
    /// The disk storage that <see cref="VelreniaZipFile.BeginUpdate()"/> uses for an archive with a name: SharpZipLib's
    /// <see cref="DiskArchiveStorage"/> writes the update to a temporary file and then replaces the archive with it.
    /// </summary>
    public class VelreniaDiskArchiveStorage : DiskArchiveStorage
    {
        public VelreniaDiskArchiveStorage(ZipFile file)
            : base(file)
        {
        }
    }
}
