/*
 * Character sets an AI value may use; the default value is Numeric.
 */
namespace Velrenia.Selfscan.Barcodes.ExternalData
{
    public enum AICharset
    {
        Numeric = 0,
        Charset39 = 1,
        Charset82 = 2
    }
}
