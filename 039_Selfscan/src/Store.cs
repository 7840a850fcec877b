/*
 * Bundles what a shopping trip relies on: the item data source, the promotion provider, a default
 * language, and a barcode parser that the constructor builds itself rather than receiving.
 */
using Selfscan.Barcodes;
using Selfscan.Items;
using Selfscan.Promotions;

namespace Selfscan
{
    public sealed class Store
    {
        public Store(IItemDefinitionAccess itemDataSource, IPromotionProvider promotionProvider, string defaultLanguage)
        {
            ItemDataSource = itemDataSource;
            PromotionProvider = promotionProvider;
            DefaultLanguage = defaultLanguage;

            Barcodes = new BarcodeParser();
        }

        #region properties

        public BarcodeParser Barcodes { get; private set; }

        public string DefaultLanguage { get; private set; }

        /// <summary>
        /// May be null; ShoppingTrip then reports the data source as unavailable or returns false
        /// from its update methods.
        /// </summary>
        public IItemDefinitionAccess ItemDataSource { get; private set; }

        public IPromotionProvider PromotionProvider { get; private set; }

        #endregion
    }
}
