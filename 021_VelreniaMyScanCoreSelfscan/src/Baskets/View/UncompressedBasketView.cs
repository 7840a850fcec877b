using Velrenia.MyScan.Core.Baskets.View;
using Velrenia.Selfscan.View;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.View
{
    /// <summary>
    /// Shows each scan of an item on its own row, with the packaging and quantity it was scanned with.
    /// </summary>
    internal sealed class UncompressedBasketView : AbstractBasketView
    {
        public UncompressedBasketView(UncompressedBasketViewOptions options)
            : base(Compression.CompressMultipacks | (options.GroupPromotionItems ? Compression.GroupPromotionSets : Compression.None))
        {
        }
    }
}
