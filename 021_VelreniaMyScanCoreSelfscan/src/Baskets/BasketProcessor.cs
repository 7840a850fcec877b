/*
 * Wraps a selfscan ticket held in a BasketData instance: barcodes, coupons and view items are
 * turned into ScanEntry objects that the ticket adds, removes or re-quantifies, and the ticket's
 * replies are mapped back into BasketProcessorResponse objects. Initialize must supply a
 * BasketData before Start, any add or a price check, because those throw InvalidOperationException
 * otherwise; Start then clears that data and attaches a ticket from the basket creator. Each add
 * builds an attribute collection, lets SelfscanAttributeMapper fill it from the barcode, and after
 * the ticket accepts the entry collects item advertisements from the media provider. Removals also
 * rewrite ItemAdditionalDataCache with fresh advertisements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataClassifications.Session;
using Velrenia.Barcodes.Aim;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.Baskets.Data;
using Velrenia.MyScan.Core.Baskets.View;
using Velrenia.MyScan.Core.Barcodes;
using Velrenia.MyScan.Core.Coupons;
using Velrenia.MyScan.Core.Logging;
using Velrenia.MyScan.Core.MyPromo;
using Velrenia.MyScan.Core.Selfscan.BarcodeParsing;
using Velrenia.MyScan.Core.Selfscan.Baskets.Data;
using Velrenia.MyScan.Core.Selfscan.Baskets.View;
using Velrenia.MyScan.Core.Selfscan.Cache;
using Velrenia.MyScan.Core.Selfscan.MyPromo;
using Velrenia.Selfscan;
using Velrenia.Selfscan.Attributes;
using Velrenia.Selfscan.Processing;
using Velrenia.Selfscan.View;
using Item = Velrenia.MyScan.Core.Baskets.Data.Item;
using Packaging = Velrenia.Selfscan.Packaging;

namespace Velrenia.MyScan.Core.Selfscan.Baskets
{
    internal class BasketProcessor : IBasketProcessor
    {
        /// <summary>
        /// Set only by Initialize; Start later clears it and attaches a ticket, and every ticket
        /// operation in this class goes through its Ticket.
        /// </summary>
        private BasketData _basketData;
        private readonly IBasketCreator _basketCreator;
        private readonly IBasketMediaProvider _mediaProviderService;

        public BasketProcessor(IBasketCreator basketCreator, IBasketMediaProvider mediaProviderService)
        {
            // Null dependencies are rejected here, so the other methods use both fields without
            // checking them.
            _basketCreator = basketCreator ?? throw new ArgumentNullException(nameof(basketCreator));
            _mediaProviderService = mediaProviderService ?? throw new ArgumentNullException(nameof(mediaProviderService));
        }

        /// <see cref="IBasketProcessor.Start" />
        public void Start(BasketStartData startData)
        {
            ParameterCheck.CheckNotNull(startData, nameof(startData));

            // Start needs Initialize to have run first; clearing before asking for a ticket keeps
            // contents of an earlier basket out of the new one.
            CheckThatBasketDataIsInitialized();
            _basketData.Clear();

            LogService.Instance.Debug("BasketProcessor - Start Start CreateOrContinue Ticket.");
            ITicket ticket = _basketCreator.CreateOrContinue(startData);
            LogService.Instance.Debug("BasketProcessor - Start Finished CreateOrContinue Ticket.");

            // The ticket from the creator is stored in the basket data, and all later adds,
            // removals and price checks use it.
            _basketData.Initialize(ticket);
        }

        /// <see cref="IBasketProcessor.Add(ItemBarcode)" />
        public BasketProcessorResponse Add(ItemBarcode barcode)
        {
            ParameterCheck.CheckNotNull(barcode, nameof(barcode));

            CheckThatBasketDataIsInitialized();

            var aimBarcode = new AimBarcode(barcode.AimString);
            // QuantitySpecified is false because this overload always adds a quantity of one
            // rather than one the caller chose.
            var attributeCollection = new AttributeCollection { { "QuantitySpecified", false } };
            SelfscanAttributeMapper.Map(barcode, attributeCollection, new[] { "QuantitySpecified" });

            var scanEntry = new ScanEntry(1, aimBarcode, Packaging.None, attributeCollection);
            var ticketResponse = _basketData.Ticket.Add(scanEntry);
            TicketResult result = ticketResponse.Result;

            // The packagings the ticket offers for this item are converted back to the app's
            // packaging type, so the caller can offer them as choices.
            IReadOnlyList<Velrenia.MyScan.Core.Baskets.Data.Packaging> availablePackagings = PackagingMapper.MultipleMap(ticketResponse.AvailablePackagings);
            // Advertisements are looked up after Ticket.Add, so GetItemAdvertisements can find the
            // item that was just added on the ticket.
            AdditionalItemInfo itemInfo = AdditionalInformationMapper.Map(ticketResponse.AdditionalInfo, GetItemAdvertisements(scanEntry));

            return new BasketProcessorResponse(result, availablePackagings, itemInfo);
        }

        public BasketProcessorResponse AddUnknown(ItemBarcode barcode)
        {
            ParameterCheck.CheckNotNull(barcode, nameof(barcode));

            CheckThatBasketDataIsInitialized();

            var aimBarcode = new AimBarcode(barcode.AimString);
            // Same flow as Add(ItemBarcode), except that the entry also carries UnknownItem set to
            // true.
            var attributeCollection = new AttributeCollection { { "QuantitySpecified", false }, { "UnknownItem", true } };

            SelfscanAttributeMapper.Map(barcode, attributeCollection, new[] { "QuantitySpecified" });

            var scanEntry = new ScanEntry(1, aimBarcode, Packaging.None, attributeCollection);
            var ticketResponse = _basketData.Ticket.Add(scanEntry);
            TicketResult result = ticketResponse.Result;

            IReadOnlyList<Velrenia.MyScan.Core.Baskets.Data.Packaging> availablePackagings = PackagingMapper.MultipleMap(ticketResponse.AvailablePackagings);
            AdditionalItemInfo itemInfo = AdditionalInformationMapper.Map(ticketResponse.AdditionalInfo, GetItemAdvertisements(scanEntry));

            return new BasketProcessorResponse(result, availablePackagings, itemInfo);
        }

        /// <see cref="IBasketProcessor.Add(ItemBarcode,int)" />
        public BasketProcessorResponse Add(ItemBarcode barcode, int quantity)
        {
            ParameterCheck.CheckNotNull(barcode, nameof(barcode));

            CheckThatBasketDataIsInitialized();

            var aimBarcode = new AimBarcode(barcode.AimString);
            var attributeCollection = new AttributeCollection { { "QuantitySpecified", true } };

            SelfscanAttributeMapper.Map(barcode, attributeCollection, new[] { "QuantitySpecified" });

            // The caller's quantity goes into the entry unchanged; no range check is made at this
            // level.
            var scanEntry = new ScanEntry(quantity, aimBarcode, Packaging.None, attributeCollection);
            var ticketResponse = _basketData.Ticket.Add(scanEntry);
            TicketResult result = ticketResponse.Result;

            IReadOnlyList<Velrenia.MyScan.Core.Baskets.Data.Packaging> availablePackagings = PackagingMapper.MultipleMap(ticketResponse.AvailablePackagings);
            AdditionalItemInfo itemInfo = AdditionalInformationMapper.Map(ticketResponse.AdditionalInfo, GetItemAdvertisements(scanEntry));

            return new BasketProcessorResponse(result, availablePackagings, itemInfo);
        }

        public BasketProcessorResponse AddUnknown(ItemBarcode barcode, int quantity)
        {
            ParameterCheck.CheckNotNull(barcode, nameof(barcode));

            CheckThatBasketDataIsInitialized();

            var aimBarcode = new AimBarcode(barcode.AimString);
            // Same flow as Add(ItemBarcode, int), with the UnknownItem attribute added.
            var attributeCollection = new AttributeCollection { { "QuantitySpecified", true }, { "UnknownItem", true } };

            SelfscanAttributeMapper.Map(barcode, attributeCollection, new[] { "QuantitySpecified" });

            var scanEntry = new ScanEntry(quantity, aimBarcode, Packaging.None, attributeCollection);
            var ticketResponse = _basketData.Ticket.Add(scanEntry);
            TicketResult result = ticketResponse.Result;

            IReadOnlyList<Velrenia.MyScan.Core.Baskets.Data.Packaging> availablePackagings = PackagingMapper.MultipleMap(ticketResponse.AvailablePackagings);
            AdditionalItemInfo itemInfo = AdditionalInformationMapper.Map(ticketResponse.AdditionalInfo, GetItemAdvertisements(scanEntry));

            return new BasketProcessorResponse(result, availablePackagings, itemInfo);
        }

        /// <see cref="IBasketProcessor.Add(ItemBarcode,Packaging)" />
        public BasketProcessorResponse Add(ItemBarcode barcode, Velrenia.MyScan.Core.Baskets.Data.Packaging packaging)
        {
            ParameterCheck.CheckNotNull(barcode, nameof(barcode));

            CheckThatBasketDataIsInitialized();

            var aimBarcode = new AimBarcode(barcode.AimString);
            Packaging mappedPackaging = PackagingMapper.ReverseMap(packaging);
            var attributeCollection = new AttributeCollection { { "QuantitySpecified", true } };
            SelfscanAttributeMapper.Map(barcode, attributeCollection, new[] { "QuantitySpecified" });

            // The packaging's capacity becomes the entry quantity, so a packaging with capacity 6
            // adds one entry of quantity 6 with the mapped packaging.
            var scanEntry = new ScanEntry(packaging.Capacity, aimBarcode, mappedPackaging, attributeCollection);
            var ticketResponse = _basketData.Ticket.Add(scanEntry);
            TicketResult result = ticketResponse.Result;

            IReadOnlyList<Velrenia.MyScan.Core.Baskets.Data.Packaging> availablePackagings = PackagingMapper.MultipleMap(ticketResponse.AvailablePackagings);
            AdditionalItemInfo itemInfo = AdditionalInformationMapper.Map(ticketResponse.AdditionalInfo, GetItemAdvertisements(scanEntry));

            return new BasketProcessorResponse(result, availablePackagings, itemInfo);
        }

        /// <see cref="IBasketProcessor.Add(ItemBarcode,Packaging,int)" />
        public BasketProcessorResponse Add(ItemBarcode barcode, Velrenia.MyScan.Core.Baskets.Data.Packaging packaging, int quantity)
        {
            ParameterCheck.CheckNotNull(barcode, nameof(barcode));

            CheckThatBasketDataIsInitialized();

            var aimBarcode = new AimBarcode(barcode.AimString);
            Packaging mappedPackaging = PackagingMapper.ReverseMap(packaging);
            var attributeCollection = new AttributeCollection { { "QuantitySpecified", true } };
            SelfscanAttributeMapper.Map(barcode, attributeCollection, new[] { "QuantitySpecified" });

            // Here the explicit quantity is used as it stands; it is not multiplied by the
            // packaging capacity.
            var scanEntry = new ScanEntry(quantity, aimBarcode, mappedPackaging, attributeCollection);
            var ticketResponse = _basketData.Ticket.Add(scanEntry);
            TicketResult result = ticketResponse.Result;

            IReadOnlyList<Velrenia.MyScan.Core.Baskets.Data.Packaging> availablePackagings = PackagingMapper.MultipleMap(ticketResponse.AvailablePackagings);
            AdditionalItemInfo itemInfo = AdditionalInformationMapper.Map(ticketResponse.AdditionalInfo, GetItemAdvertisements(scanEntry));

            return new BasketProcessorResponse(result, availablePackagings, itemInfo);
        }

        /// <see cref="IBasketProcessor.Remove" />
        public BasketProcessorResponse Remove(Item item)
        {
            ParameterCheck.CheckNotNull(item, nameof(item));
            // The item is matched by Id; if several ticket items share the Id, LastOrDefault takes
            // the most recently added one.
            ScanEntry scanEntry = _basketData.Ticket.Data.Items.LastOrDefault(ticketItem => ticketItem.Id == item.Id)?.ScanEntry;
            if (scanEntry is null)
            {
                // Unable to find item to remove.
                return new BasketProcessorResponse(TicketResult.ItemNotFound);
            }

            TicketResult result = _basketData.Ticket.Remove(scanEntry);
            // After removal, the cache entry for the barcode is rewritten with the advertisements
            // now computed from the ticket.
            UpdateItemAdditionalDataCache(item, scanEntry);
            return new BasketProcessorResponse(result);
        }

        /// <see cref="IBasketProcessor.Remove" />
        public BasketProcessorResponse Remove(ViewItem viewItem)
        {
            ParameterCheck.CheckNotNull(viewItem, nameof(viewItem));

            // Stays InvalidParameter when the view is not a basket view.
            TicketResult result = TicketResult.InvalidParameter;

            if (viewItem.View is AbstractBasketView basketView)
            {
                TicketView ticketView = basketView.TicketView;

                if (ticketView.TryGetDisplayItem(viewItem.Id, out DisplayItem displayItem))
                {
                    // The scan entry is read before ticketView.Remove runs, so it is taken while
                    // the main item is still on the ticket.
                    ScanEntry scanEntry = _basketData.Ticket.Data.Items.LastOrDefault(ticketItem => ticketItem.Id == viewItem.MainItem.Id)?.ScanEntry;
                    result = ticketView.Remove(displayItem);
                    UpdateItemAdditionalDataCache(viewItem.MainItem, scanEntry);
                }
                else
                {
                    result = TicketResult.ItemNotFound;
                    LogService.Instance.Error($"No display item found for id {viewItem.Id}.");
                }
            }
            else
            {
                LogService.Instance.Error($"item.View is not an instance of {typeof(AbstractBasketView).Name}.");
            }

            return new BasketProcessorResponse(result);
        }

        /// <see cref="IBasketProcessor.UpdateQuantity(ViewItem, int)" />
        public BasketProcessorResponse UpdateQuantity(ViewItem item, int newQuantity)
        {
            ParameterCheck.CheckNotNull(item, nameof(item));

            // InvalidParameter is returned if the view is not a basket view or it has no
            // TicketView.
            TicketResult result = TicketResult.InvalidParameter;

            if (item.View is AbstractBasketView basketView && basketView.TicketView != null)
            {
                if (basketView.TicketView.TryGetDisplayItem(item.Id, out DisplayItem displayItem))
                {
                    // When the ticket view returns null, the error is logged and InvalidParameter
                    // is kept as the result.
                    var resultFromTicketView = basketView.TicketView.ModifyQuantity(displayItem, newQuantity);
                    if (resultFromTicketView != null)
                    {
                        result = resultFromTicketView.Result;
                    }
                    else
                    {
                        LogService.Instance.Error("TicketView.ModifyQuantity() returned a null result.");
                    }
                }
                else
                {
                    result = TicketResult.ItemNotFound;
                    LogService.Instance.Error($"No display item found for id {item.Id}.");
                }
            }
            else
            {
                LogService.Instance.Error($"item.View is not an instance of {typeof(AbstractBasketView).Name}.");
            }

            return new BasketProcessorResponse(result);
        }

        /// <summary>
        /// Copies the item's additional info but replaces its advertisements with ones computed
        /// from the current ticket, then stores the copy under the barcode string; nothing is
        /// written if the item has no AdditionalInfo.
        /// </summary>
        private void UpdateItemAdditionalDataCache(Item item, ScanEntry scanEntry)
        {
            var additionalInfo = item.AdditionalInfo;
            if (additionalInfo is {})
            {
                var newAdditionalInfo = new AdditionalItemInfo(
                    additionalInfo.AdditionalInformation,
                    additionalInfo.DetailedItemDescription,
                    additionalInfo.AllergyInformation,
                    additionalInfo.NutritionalInformation,
                    GetItemAdvertisements(scanEntry));
                ItemAdditionalDataCache.AddAdditionalInformation(scanEntry.Barcode.BarcodeString, newAdditionalInfo);
            }
        }

        /// <see cref="IBasketProcessor.Initialize" />
        public void Initialize(IBasketData basketData)
        {
            ParameterCheck.CheckNotNull(basketData, nameof(basketData));

            // Only the concrete BasketData is accepted, because the processor needs its Ticket,
            // Clear and Initialize members.
            if (basketData is not BasketData)
            {
                throw new ArgumentException($"Argument {nameof(basketData)} has type {basketData.GetType().Name} while type {typeof(BasketData)} is expected.");
            }

            _basketData = (BasketData)basketData;
        }

        /// <see cref="IBasketProcessor.ActivateCoupon" />
        public BasketProcessorResponse ActivateCoupon(Coupon coupon)
        {
            ParameterCheck.CheckNotNull(coupon, nameof(coupon));

            // A coupon is activated by adding its barcode to the ticket as a scan entry, as an
            // item is.
            var couponScanEntry = new ScanEntry(coupon.Barcode);
            var ticketResponse = _basketData.Ticket.Add(couponScanEntry);
            return new BasketProcessorResponse(ticketResponse.Result);
        }

        /// <see cref="IBasketProcessor.DeactivateCoupon" />
        public BasketProcessorResponse DeactivateCoupon(Coupon coupon)
        {
            ParameterCheck.CheckNotNull(coupon, nameof(coupon));

            var couponScanEntry = new ScanEntry(coupon.Barcode);
            // The temporary entry supplies the coupon's AIM string in the same form the ticket
            // stores; the first ticket item with an equal AIM string is removed.
            ScanEntry scanEntry = _basketData.Ticket.Data.Items.FirstOrDefault(item => item.ScanEntry.Barcode.AimString == couponScanEntry.Barcode.AimString)?.ScanEntry;

            if (scanEntry is null)
            {
                // Unable to find coupon to deactivate.
                return new BasketProcessorResponse(TicketResult.ItemNotFound);
            }

            TicketResult result = _basketData.Ticket.Remove(scanEntry);
            return new BasketProcessorResponse(result);
        }

        private void CheckThatBasketDataIsInitialized()
        {
            if (_basketData is null)
            {
                throw new InvalidOperationException("BasketData is not intialized");
            }
        }

        /// <see cref="IBasketProcessor.GetEventAdvertisements" />
        public IEnumerable<Advertisement> GetEventAdvertisements(SelfScanEvents selfscanEvent)
        {
            return _mediaProviderService.GetEventMedia(selfscanEvent);
        }

        /// <see cref="IBasketProcessor.InitializeMediaProvider" />
        public void InitializeMediaProvider(BasketStartData startData)
        {
            ParameterCheck.CheckNotNull(startData, nameof(startData));
            // The customer id is passed as the card number, together with the language and store
            // id from the start data.
            _mediaProviderService.InitializeMediaProvider(startData.Language, false, cardNumber: startData.CustomerId, storeId: startData.StoreId);
        }

        private IEnumerable<Advertisement> GetItemAdvertisements(ScanEntry scanEntry)
        {
            // Finds the latest ticket item whose barcode equals the entry's; a null ticket or item
            // list, or no match, gives an empty list.
            var item = _basketData.Ticket?.Items?.LastOrDefault(i => (i.ScanEntry.Barcode == scanEntry.Barcode));
            var itemMedia = new List<Advertisement>();
            if (item != null)
            {
                itemMedia.AddRange(_mediaProviderService.GetItemMedia(item));

                var mediaProviders = _mediaProviderService.GetItemContextMedia(item);
                foreach (Advertisement advertisement in mediaProviders)
                {
                    // Context media is appended only if no collected advertisement has the same
                    // type, message, title and URI, so a context ad identical to an item ad in all
                    // four is dropped.
                    if (!itemMedia.Any((Advertisement a) => a.Media.Type == advertisement.Media.Type && a.Media.Message == advertisement.Media.Message && a.Media.Title == advertisement.Media.Title && a.Media.Uri == advertisement.Media.Uri))
                    {
                        itemMedia.Add(advertisement);
                    }
                }

                LogService.Instance.Info($"For item with barcode {item?.ScanEntry?.Barcode} there are {itemMedia.Count} advertisements in total.");
            }

            return itemMedia;
        }

        /// <see cref="IBasketProcessor.PriceCheck" />
        public Item PriceCheck(ItemBarcode barcode)
        {
            ParameterCheck.CheckNotNull(barcode, nameof(barcode));

            CheckThatBasketDataIsInitialized();

            var aimBarcode = new AimBarcode(barcode.AimString);
            var attributeCollection = new AttributeCollection { { "QuantitySpecified", false } };
            SelfscanAttributeMapper.Map(barcode, attributeCollection, new[] { "QuantitySpecified" });

            var scanEntry = new ScanEntry(1, aimBarcode, Packaging.None, attributeCollection);
            // The price check runs the ticket processor against the ticket's data without adding
            // to the ticket; the priced result comes back in ticketData.
            var ticketResponse = _basketData.Ticket.TicketProcessor.PriceCheck(_basketData.Ticket.Data, scanEntry, out TicketData ticketData);

            if (ticketResponse.Result == TicketResult.Success)
            {
                // The first item of the returned data is mapped with default additional info, so
                // no advertisements are looked up for a price check.
                Item item = ItemMapper.Map(ticketData.Items[0], AdditionalItemInfo.Default(),0);
                LogService.Instance.Info($"TicketProcessor.PriceCheck() was successful for item: {item.ShortDescription}");
                return item;
            }

            LogService.Instance.Error("TicketProcessor.PriceCheck() returned a null result.");

            // Any result other than Success gives null, so callers must check for null.
            return null;
        }
    }
}
