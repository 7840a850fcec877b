/*
 * Stands in when no barcode data exists: every lookup fails with a null value.
 */
namespace Velrenia.Selfscan.Barcodes.ExternalData
{
    internal sealed class NoBarcodeData : IExternalData
    {
        public bool TryGetFieldValue(string source, string name, out string fieldValue)
        {
            fieldValue = null;
            return false;
        }
    }
}
