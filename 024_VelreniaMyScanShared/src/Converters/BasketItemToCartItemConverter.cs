/*
 * Builds the cart list's view models from the core basket's view items. Three services are
 * resolved once from the MvvmCross IoC container and handed to every CartItemViewModel created in
 * the call. For each item, the image is loaded through ImageHelper, either from a local file or
 * from the cache. Amounts are formatted as currency strings through PriceFormater, and the
 * unformatted values are copied into a Price model. Attributes, deposit, messages and promotions
 * are added only when the source item has them.
 */
using Velrenia.MyScan.Core.Baskets.View;
using Velrenia.MyScan.Shared.ViewModels;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System;
using MvvmCross;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.Helpers;
using Velrenia.MyScan.Shared.Translations;
using Velrenia.MyScan.Shared.Models;
using Velrenia.MyScan.Shared.Formaters;

namespace Velrenia.MyScan.Shared.Converters
{
    public static class BasketItemToCartItemConverter
    {
        /// <summary>
        /// Produces one view model per input item, in input order, inside a new
        /// ObservableCollection that the caller owns.
        /// </summary>
        public static ObservableCollection<CartItemViewModel> ConvertSourceList(IEnumerable<ViewItem> items)
        {
            var finalList = new ObservableCollection<CartItemViewModel>();
            // A null source returns the empty collection before any service is resolved. An empty
            // sequence also yields an empty collection, but only after the services are resolved.
            if (items == null)
                return finalList;

            // Resolved once per call, so every view model in the returned list shares the same
            // service instances.
            var flowService = Mvx.IoCProvider.Resolve<IUIFlowService>();
            var errorHelperService = Mvx.IoCProvider.Resolve<IErrorHandlerService>();
            var userInteractionActivator = Mvx.IoCProvider.Resolve<IUserInteractionActivatorOnCartService>();

            foreach (var item in items)
            {
                // When AdditionalInfo is missing the URI is null, and ImageHelper then returns
                // null bytes instead of throwing.
                var imageUri = item?.AdditionalInfo?.ItemImageUri;
                var imageBytes = ImageHelper.GetImageBytesFromUri(
                                    imageUri);

                // Every amount goes through PriceFormater.FormatWhole. OldPrice and GrossPrice
                // both come from the gross price. The displayed NetPrice subtracts the deposit: a
                // net of 1.25 with a deposit of 0.25 shows as 1,00 with the currency symbol.
                // Without AdditionalInfo the item gets an empty AdditionalItemInfo whose fields
                // are all null.
                var itemViewModel = new CartItemViewModel(flowService, userInteractionActivator, errorHelperService)
                {
                    Barcode = item.Barcode,
                    Id = item.Id,
                    Quantity = item.Quantity,
                    Department = item.Department,
                    LongDescription = item.LongDescription,
                    ShortDescription = item.ShortDescription,
                    UnitPrice = PriceFormater.FormatWhole(item.UnitPrice),
                    OldPrice = PriceFormater.FormatWhole(item.Price.GrossPrice),
                    GrossPrice = PriceFormater.FormatWhole(item.Price.GrossPrice),
                    NetPrice = PriceFormater.FormatWhole(item.Price.NetPrice - item.Price.Deposit),
                    PriceDeposit =  PriceFormater.FormatWhole(item.Price.Deposit),
                    ItemDiscount = PriceFormater.FormatWhole(item.Price.ItemDiscount),
                    LiquidationDiscount = PriceFormater.FormatWhole(item.Price.LiquidationDiscount),
                    PromotionDiscount = PriceFormater.FormatWhole(item.Price.PromotionDiscount),
                    Points = item.Price.Points,
                    PromotionPoints = item.Price.PromotionPoints,

                    AdditionalItemInfo = item.AdditionalInfo != null ? new AdditionalItemInfo(
                        item.AdditionalInfo.AdditionalInformation,
                        item.AdditionalInfo.AllergyInformation,
                        item.AdditionalInfo.DetailedItemDescription,
                        item.AdditionalInfo.NutritionalInformation,
                        item.AdditionalInfo.Advertisements
                    ) : new AdditionalItemInfo(),

                    ItemImage = imageBytes,
                    ImageUri = imageUri,

                    Container = item.Container
                };

                // When the item has no attributes, the view model's Attributes keeps whatever
                // value it had at construction.
                if (item.Attributes != null)
                {
                    itemViewModel.Attributes = new Models.ItemAttributes(item.Attributes.AgeRequired, item.Attributes.UpdateQuantityAllowed);
                }

                // Keeps the raw decimal amounts next to the formatted strings, so NetPrice here
                // still includes the deposit.
                if (item.Price != null)
                {
                    itemViewModel.Price = new Price(item.Price.GrossPrice,
                                                                item.Price.NetPrice,
                                                                item.Price.Deposit,
                                                                item.Price.ItemDiscount,
                                                                item.Price.LiquidationDiscount,
                                                                item.Price.PromotionDiscount,
                                                                item.Price.Points,
                                                                item.Price.PromotionPoints);
                }

                if (item.Deposit != null)
                {
                    itemViewModel.Deposit = new Deposit(item.Deposit.ShortDescription, item.Deposit.LongDescription, item.Deposit.Price);
                    // The label joins the translated packaging-deposit text to the formatted
                    // amount. That amount is read from item.Price.Deposit, not from
                    // item.Deposit.Price.
                    itemViewModel.DepositPriceAndDescription = itemViewModel.TextSource.GetText(TranslationKeys.PackagingDeposit) + PriceFormater.FormatWhole(item.Price.Deposit);
                    // Shown only when the price's deposit is above zero. If item.Deposit is null,
                    // neither the label nor the visibility is set.
                    itemViewModel.DepositVisibility = item.Price.Deposit > 0;
                }

                if (item.Messages != null && item.Messages.Any())
                {
                    // Only each message's Number is carried over, under the same key as in the
                    // source dictionary.
                    foreach (var messageKey in item.Messages.Keys)
                    {
                        itemViewModel.Messages.Add(
                            messageKey,
                            new ItemMessage(
                                item.Messages[messageKey].Number));
                    }
                }

                if (item.AvailablePromotions != null && item.AvailablePromotions.Any())
                {
                    // Select is deferred, so new AvailablePromotion objects are built each time
                    // the sequence is enumerated.
                    itemViewModel.AvailablePromotions = item.AvailablePromotions.Select(
                            ap => new AvailablePromotion(ap.Id, ap.LongDescription, ap.ShortDescription));
                }

                // The promotion label shows when at least one activated promotion exists. It stays
                // hidden when the list is null or empty.
                itemViewModel.PromotionLabelVisibility = item.ActivatedPromotions != null && item.ActivatedPromotions.Count() > 0;

                finalList.Add(itemViewModel);
            }
            return finalList;
        }
    }
}
