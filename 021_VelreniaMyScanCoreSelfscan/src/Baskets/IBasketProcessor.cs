/*
 * Contract for the engine behind one basket. Initialize hands it existing or new basket data, and
 * Start opens that basket, optionally with a first item, and triggers the first promotions. After
 * that, items are added, removed, re-quantified and price-checked, and coupons are switched on or
 * off. Every changing call returns a BasketProcessorResponse with flags and required info, which
 * the caller reads after each step. Add has four overloads: barcode alone, with quantity, with
 * packaging, or with both. AddUnknown mirrors the first two for unknown-items mode, where the
 * scanned item takes the place of the first earlier unknown item.
 */
using System.Collections.Generic;
using DataClassifications.Session;
using Velrenia.MyScan.Core.Barcodes;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.Baskets.Data;
using Velrenia.MyScan.Core.Baskets.View;

namespace Velrenia.MyScan.Core.Selfscan.Baskets
{
    /// <summary>
    /// Internal, so only this assembly implements or calls it. Initialize is the only member that
    /// receives IBasketData, so it comes before Start and before the operations that act on the
    /// basket. InitializeMediaProvider takes the same BasketStartData as Start. Quantities mean
    /// different things: the Add and AddUnknown quantity is an amount to add, while
    /// UpdateQuantity's newQuantity replaces the ViewItem's current quantity. For example, an item
    /// at 3 updated with 5 ends at 5, whereas Add with quantity 5 adds five more. PriceCheck
    /// returns an Item directly instead of a response.
    /// </summary>
    internal interface IBasketProcessor
    {
        /// <summary>
        ///     Initializes a basketprocessor
        /// </summary>
        /// <param name="basketData"> Exposes the basketdata, either existing or new</param>
        void Initialize(IBasketData basketData);

        /// <summary>
        ///     Start a basket (either existing or new), optionally with a first item to add.
        ///     Also triggers initial Advertisements/promotions
        /// </summary>
        /// <param name="startData"> StartData to use when continuing or starting a new basket</param>
        void Start(BasketStartData startData);

        /// <summary>
        ///     Adds an item to the basket, based on barcode
        /// </summary>
        /// <param name="barcode"> Barcode of the item to add</param>
        /// <returns> Basketprocessor response, containing flags and required info</returns>
        BasketProcessorResponse Add(ItemBarcode barcode);


        /// <summary>
        ///     Processes a barcode in the context of the unknown items mode, where the user wan't to add an unknown item instead
        ///     of the first previously unknown item
        /// </summary>
        /// <param name="barcode"> Barcode to add</param>
        /// <returns>Basketprocessor response, containing flags and required info</returns>
        BasketProcessorResponse AddUnknown(ItemBarcode barcode);


        /// <summary>
        ///     Adds a specific quantity of an item to the basket, based on barcode
        /// </summary>
        /// <param name="barcode"> Barcode of the item to add</param>
        /// <param name="quantity"> Quantity to add</param>
        /// <returns> Basketprocessor response, containing flags and required info</returns>
        BasketProcessorResponse Add(ItemBarcode barcode, int quantity);


        /// <summary>
        ///     Processes a barcode and quantity in the context of the unknown items mode, where the user wan't to add an unknown
        ///     item (and quantity) instead of the first previously unknown item
        /// </summary>
        /// <param name="barcode">The barcode to add</param>
        /// <param name="quantity">The quantity</param>
        /// <returns>Basketprocessor response, containing flags and required info</returns>
        BasketProcessorResponse AddUnknown(ItemBarcode barcode, int quantity);


        /// <summary>
        ///     Adds a quantity of item, based on barcode and a specified packagingOption ( + quantity)
        /// </summary>
        /// <param name="barcode"> Barcode of item to add</param>
        /// <param name="packaging"> PackagingOption to use for the item</param>
        /// <returns> Basketprocessor response, containing flags and required info</returns>
        BasketProcessorResponse Add(ItemBarcode barcode, Packaging packaging);

        /// <summary>
        ///     Adds a quantity of item, based on barcode and a specified packagingOption ( + quantity)
        /// </summary>
        /// <param name="barcode"> Barcode of item to add</param>
        /// <param name="packaging"> PackagingOption to use for the item</param>
        /// <param name="quantity"> Quantity of the item to add </param>
        /// <returns> Basketprocessor response, containing flags and required info</returns>
        BasketProcessorResponse Add(ItemBarcode barcode, Packaging packaging, int quantity);

        /// <summary>
        ///     Removes an item from basket
        /// </summary>
        /// <param name="item"> Item to remove</param>
        /// <returns> Basketprocessor response, containing flags and required info</returns>
        BasketProcessorResponse Remove(Item item);

        /// <summary>
        ///     Removes an item from basket
        /// </summary>
        /// <param name="viewItem"> ViewItem to remove</param>
        /// <returns> Basketprocessor response, containing flags and required info</returns>
        BasketProcessorResponse Remove(ViewItem viewItem);

        /// <summary>
        ///     Updates the quantity of a specific item
        /// </summary>
        /// <param name="item"> Viewitem to update quantity of</param>
        /// <param name="newQuantity"> New quantity of the viewitem</param>
        /// <returns> Basketprocessor response, containing flags and required info</returns>
        BasketProcessorResponse UpdateQuantity(ViewItem item, int newQuantity);

        /// <summary>
        ///     Activates a coupon
        /// </summary>
        /// <param name="coupon"> Coupon to activate</param>
        /// <returns> Basketprocessor response, containing flags and required info</returns>
        BasketProcessorResponse ActivateCoupon(Velrenia.MyScan.Core.Coupons.Coupon coupon);

        /// <summary>
        ///     Deactivates a coupon
        /// </summary>
        /// <param name="coupon"> Coupon to deactivate</param>
        /// <returns> Basketprocessor response, containing flags and required info</returns>
        BasketProcessorResponse DeactivateCoupon(Velrenia.MyScan.Core.Coupons.Coupon coupon);

        /// <summary>
        /// Returns the advertisements tied to one SelfScanEvents value. The same member appears on
        /// IBasketAddHelper, IBasketRemoveHelper and IBasketFinishHelper.
        /// IBasketMediaProvider.GetEventMedia takes the same event type and returns the same
        /// Advertisement type, so keep these signatures in step when changing one. The result is an
        /// IEnumerable, so an implementation may build it lazily; callers that read it more than
        /// once should copy it first.
        /// </summary>
        IEnumerable<Velrenia.MyScan.Core.MyPromo.Advertisement> GetEventAdvertisements(SelfScanEvents selfscanEvent);

        /// <summary>
        /// Initializes the media provider of the basket
        /// </summary>
        /// <param name="startData">StartData which contains props used to InitializeMediaProvider</param>
        void InitializeMediaProvider(BasketStartData startData);

        /// <summary>
        ///     Gets the price of an item, based on barcode
        /// </summary>
        /// <param name="barcode"> Barcode of the item to pricecheck</param>
        /// <returns> Returns an object that represents an item</returns>
        Item PriceCheck(ItemBarcode barcode);
    }
}
