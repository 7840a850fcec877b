/*
 * Three priority levels: Normal is zero, Low below, High above.
 */
namespace Velrenia.Selfscan.Barcodes
{
    public enum BarcodePriority
    {
        Low = -1,
        Normal = 0,
        High = 1
    }
}
