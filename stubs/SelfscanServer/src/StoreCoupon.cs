/*
 * Part of the stand-in for the store's self-scan server: one coupon of the coupon file that all
 * stores share, Data/Coupons.json. GetCoupons lists a customer's coupons in the customer's language;
 * the ticket engine activates one when its barcode is added to the customer's ticket.
 */
using System.Collections.Generic;
using System.Linq;

namespace SelfscanServer
{
    public sealed class StoreCoupon
    {
        public string CustomerId { get; set; }

        public string Id { get; set; }

        public string Barcode { get; set; }

        /// <summary>
        /// The file of the coupon's picture under Data/Media.
        /// </summary>
        public string ImageUri { get; set; }

        /// <summary>
        /// Whether the customer may choose to activate the coupon; one that doesn't allow it is always activated.
        /// </summary>
        public bool AllowActivation { get; set; }

        /// <summary>
        /// The title by language code.
        /// </summary>
        public Dictionary<string, string> Title { get; set; }

        /// <summary>
        /// The text by language code.
        /// </summary>
        public Dictionary<string, string> Body { get; set; }

        /// <summary>
        /// Reads the coupons of a customer.
        /// </summary>
        public static IEnumerable<StoreCoupon> Read(StoreData storeData, string customerId)
        {
            var coupons = storeData.Read<StoreCoupon[]>(storeData.GetFile("Coupons", ".json")) ?? new StoreCoupon[0];
            return coupons.Where(coupon => coupon.CustomerId == customerId);
        }

        /// <summary>
        /// Gets a text in a language, else the first.
        /// </summary>
        public static string InLanguage(Dictionary<string, string> texts, string language)
        {
            return texts.FirstOrDefault(text => StoreData.IsInLanguage(text.Key, language)).Value ?? texts.Values.FirstOrDefault();
        }

        /// <summary>
        /// Gets the coupon as an item without a price, as the ticket holds it once it is activated.
        /// </summary>
        public StoreItem ToStoreItem(string language)
        {
            return new StoreItem { Barcode = Barcode, Id = Id, ShortDescription = InLanguage(Title, language), LongDescription = InLanguage(Body, language), Department = "Coupons" };
        }
    }
}
