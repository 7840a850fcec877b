namespace Velrenia.Rest.Compression
{
    using System.IO;
    using System.IO.Compression;

    using Velrenia.Rest.Interface;

    /// <summary>
    /// Class that inherits from ICompression and can be used to deflate compress data
    /// </summary>
    public class Deflate : ICompression
    {
        /// <summary>
        /// Compress a byte stream with the deflate method
        /// </summary>
        /// <param name="toCompress">The byte stream that needs to be compressed.</param>
        /// <returns>Compressed data of the byte stream.</returns>
        public byte[] Compress(byte[] toCompress)
        {
            using (MemoryStream memoryStream = new MemoryStream(toCompress))
            {
                using (var compressedStream = new MemoryStream())
                {
                    using (DeflateStream zipStream = new DeflateStream(compressedStream, CompressionMode.Compress))
                    {
                        memoryStream.CopyTo(zipStream);
                        zipStream.Close();
                        return compressedStream.ToArray();
                    }
                }
            }
        }

    }
}
