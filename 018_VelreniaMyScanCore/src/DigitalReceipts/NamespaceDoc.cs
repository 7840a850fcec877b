/*
 * Declares an empty internal class holding no state or behavior.
 */
namespace Velrenia.MyScan.Core.DigitalReceipts
{
    class NamespaceDoc
    {
    }
}
