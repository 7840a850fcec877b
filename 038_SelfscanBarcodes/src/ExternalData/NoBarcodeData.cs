/*
 * Supplies no external data: every field lookup fails and yields a null value.
 */
using Velrenia.Selfscan.Barcodes.ExternalData;

namespace Selfscan.Barcodes.ExternalData
{
    /// <summary>
    /// No external barcode data support.
    /// </summary>
    internal sealed class NoBarcodeData : IExternalData
    {
        public bool TryGetFieldValue(string source, string name, out string fieldValue)
        {
            fieldValue = null;
            return false;
        }
    }
}
