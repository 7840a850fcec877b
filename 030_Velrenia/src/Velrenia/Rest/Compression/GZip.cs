namespace Velrenia.Rest.Compression
{
    using System.IO;
    using System.IO.Compression;

    using Velrenia.Rest.Interface;

    /// <summary>
    /// Compression class that inherits from ICompression and sets the default way of compression to GZip.
    /// </summary>
    public class GZip : ICompression
    {
        /// <summary>
        /// Compression method defined in the interface that compresses the byte stream with the GZip method.
        /// </summary>
        /// <param name="toCompress">Byte stream to compress</param>
        /// <returns>Compressed byte stream.</returns>
        public byte[] Compress(byte[] toCompress)
        {
            using (MemoryStream compressStream = new MemoryStream())
            {
                using (GZipStream zipStream = new GZipStream(compressStream, CompressionMode.Compress))
                {
                    zipStream.Write(toCompress, 0, toCompress.Length);
                }

                return compressStream.ToArray();
            }
        }

    }
}
