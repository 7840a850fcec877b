using Velrenia.MyScan.Core.Baskets.View;
using Velrenia.Selfscan.View;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.View
{
    /// <summary>
    /// Shows items with the same product, price per item and discounts on one row, whatever their
    /// packaging or quantity.
    /// </summary>
    internal sealed class CompressedBasketView : AbstractBasketView
    {
        public CompressedBasketView(CompressedBasketViewOptions options)
            : base(Compression.CombineItems
                | (options.IntegrateContainers ? Compression.IntegrateContainerItems : Compression.None)
                | (options.GroupPromotionItems ? Compression.GroupPromotionSets : Compression.None))
        {
        }
    }
}
