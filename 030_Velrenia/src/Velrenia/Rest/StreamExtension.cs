namespace Velrenia.Rest
{
    using System.IO;

    /// <summary>
    /// Provides some methods for manipulating streams.
    /// </summary>
    public static class StreamExtension
    {
        #region Public Methods and Operators

        /// <summary>
        /// Copy bytes from one stream to another stream.
        /// </summary>
        /// <param name="source">The source stream.</param>
        /// <param name="destination">The destination stream.</param>
        public static void CopyTo(this Stream source, Stream destination)
        {
            byte[] buffer = new byte[2048 * 256];
            int bytesRead;

            while ((bytesRead = source.Read(buffer, 0, buffer.Length)) > 0)
            {
                destination.Write(buffer, 0, bytesRead);
            }
        }

        #endregion
    }
}
