/*
 * Wildcard positions: none, prefix or suffix, as distinct values.
 */
namespace Velrenia.Selfscan.Barcodes
{
    public enum BarcodeWildcards
    {
        None = 0,
        Prefix = 1,
        Suffix = 2,
    }
}
