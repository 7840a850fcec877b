/*
 * Declares a try-style lookup that may yield a display id for an item.
 */
using Velrenia.Selfscan.Attributes;

namespace Velrenia.Selfscan.View.CompressionStrategies
{
    public interface ICompressionStrategy
    {
        bool TryGetDisplayId(Item item, out string displayId);
    }
}
