/*
 * Part of the stand-in for the store's self-scan server: one item of a store's item file,
 * Data/Stores/{storeId}/Items.json, which the ticket engine prices scan entries from.
 */
using Velrenia.Selfscan.DTO;

namespace SelfscanServer
{
    public sealed class StoreItem
    {
        public string Barcode { get; set; }

        public string Id { get; set; }

        public string ShortDescription { get; set; }

        public string LongDescription { get; set; }

        public string Department { get; set; }

        public decimal Price { get; set; }

        /// <summary>
        /// The age the customer must have to buy the item; 0 for none.
        /// </summary>
        public int AgeLimit { get; set; }

        /// <summary>
        /// The packagings of which one must be chosen when the item is scanned; none if the item needs none.
        /// </summary>
        public PackagingDTO[] Packagings { get; set; }

        public AdditionalInformationDto AdditionalInformation { get; set; }
    }
}
