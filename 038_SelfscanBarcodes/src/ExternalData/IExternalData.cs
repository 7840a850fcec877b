/*
 * Field lookup by source and name, reporting success and value.
 */
namespace Velrenia.Selfscan.Barcodes.ExternalData
{
    public interface IExternalData
    {
        bool TryGetFieldValue(string source, string name, out string fieldValue);
    }
}
