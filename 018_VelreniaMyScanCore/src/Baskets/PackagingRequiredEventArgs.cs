using System;
using System.Collections.Generic;

using Velrenia.MyScan.Core.Barcodes;
using Velrenia.MyScan.Core.Baskets.Data;

namespace Velrenia.MyScan.Core.Baskets
{
    /// <summary>
    /// Event arguments for the PackagingRequired event.
    /// </summary>
    public sealed class PackagingRequiredEventArgs : BasketEventArgs
    {
        internal PackagingRequiredEventArgs(IBasket basket, ItemBarcode barcode, Item item, IEnumerable<Packaging> availablePackagings) : base(basket)
        {
            Barcode = barcode ?? throw new ArgumentNullException(nameof(barcode));
            Item = item;
            AvailablePackagings = availablePackagings ?? throw new ArgumentNullException(nameof(availablePackagings));
        }

        /// <summary>
        /// The item to add without packaging information
        /// </summary>
        public Item Item { get; }

        /// <summary>
        /// The possible packagings as returned from the MyScan Service.
        /// </summary>
        public IEnumerable<Packaging> AvailablePackagings { get; }

        /// <summary>
        /// The barcode of the item.
        /// </summary>
        public ItemBarcode Barcode { get; }
    }
}
