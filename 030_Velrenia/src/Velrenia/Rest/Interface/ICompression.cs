namespace Velrenia.Rest.Interface
{
    /// <summary>
    /// Compression interface. Implemented by extensions for different compression types.
    /// </summary>
    public interface ICompression
    {
        byte[] Compress(byte[] toCompress);
    }
}
