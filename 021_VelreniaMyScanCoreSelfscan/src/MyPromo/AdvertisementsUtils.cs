/*
 * Converts between the self-scan item model and the info-lookup types used for promotional media.
 * GetIdentifiers turns a scanned item into a list of InfoIdentifier keys: deduplicated
 * promotion-group, message and activated-promotion keys, then the scanned barcode and the product
 * ID. ConvertInfoCollection goes the other way, turning each returned InfoItem into an
 * Advertisement. The advertisement's type comes from the identifiers the item matched, and its
 * media kind comes from the item's info type. The methods here keep no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velrenia.MyScan.Core.Logging;
using Velrenia.MyScan.Core.MyPromo;
using Velrenia.MyScan.Core.Selfscan.MyPromo;
using Velrenia.Selfscan;
using Selfscan.Extensions;

namespace Velrenia.MyScan.Core.Selfscan.MyPromo
{
    public static partial class AdvertisementsUtils
    {
        /// <summary>
        /// Produces one Advertisement per InfoItem, in the collection's order, so an empty
        /// collection gives an empty list. mediaUriPath is handed through to build each media file
        /// path.
        /// </summary>
        public static List<Advertisement> ConvertInfoCollection(InfoCollection infoCollection, string mediaUriPath)
        {
            var advertisements = new List<Advertisement>();
            foreach (var infoUnit in infoCollection)
            {
                string promotionReferenceId;
                var type = GetAdvertisementType(infoUnit, out promotionReferenceId);
                InfoType infotype;
                try
                {
                    // Parses the name of the item's type, ignoring case. A name with no matching
                    // InfoType member throws ArgumentException, which is logged and mapped to
                    // Unknown so that one bad item does not stop the conversion. Unknown then
                    // falls to the Message media kind.
                    infotype = (InfoType)Enum.Parse(typeof(InfoType), infoUnit.Type.ToString(),true);
                }
                catch (ArgumentException argumentException)
                {
                    infotype = InfoType.Unknown;
                    LogService.Instance.Error($"The type: {infoUnit.Type} of the advertisement could not be parsed", argumentException);
                }

                var mediaType = GetAdvertisementMediaType(infotype);
                advertisements.Add(CreateAdvertisement(promotionReferenceId, mediaUriPath, infoUnit, type, mediaType));
            }
            return advertisements;
        }

        /// <summary>
        /// A null item gives an empty list. Otherwise the order is promotion-module identifiers
        /// first, then the scanned barcode if the item has a scan entry, then the product ID if it
        /// is non-empty.
        /// </summary>
        public static List<InfoIdentifier> GetIdentifiers(Item item)
        {
            var identifiers = new List<InfoIdentifier>();
            foreach (var identifier in item != null ? GetPromotionModuleIdentifiers(item) : Enumerable.Empty<InfoIdentifier>())
            {
                identifiers.Add(identifier);
            }
            if (item != null)
            {
                if (item.ScanEntry != null)
                {
                    identifiers.Add(new InfoIdentifier(InfoIdentifierType.ScannedCode, item.ScanEntry.Barcode.BarcodeString));
                }
                if (!string.IsNullOrEmpty(item.ProductId))
                {
                    identifiers.Add(new InfoIdentifier(InfoIdentifierType.ProductID, item.ProductId));
                }
            }
            return identifiers;
        }

        private static Advertisement CreateAdvertisement(string promotionId, string mediaFileUriPath, InfoItem infoUnit, AdvertisementType advertismentType, AdvertisementMediaType advertisementMediaType)
        {
            // A fresh GUID is drawn on each call, so converting the same InfoItem twice gives
            // advertisements with different Ids.
            return new Advertisement(Guid.NewGuid().ToString(), advertismentType,
                CreateAdvertisementMedia(mediaFileUriPath, infoUnit, advertisementMediaType), promotionId, infoUnit.Department);
        }

        private static AdvertisementMedia CreateAdvertisementMedia(string mediaFileUriPath, InfoItem infoUnit, AdvertisementMediaType advertisementMediaType)
        {
            return new AdvertisementMedia(advertisementMediaType,
                FilePathFormatter.ConcatenateOrReplace(mediaFileUriPath, infoUnit.Value),
                infoUnit.Message, infoUnit.Title);
        }

        /// <summary>
        /// Only the two full-screen types map to image and video. Every other value, including
        /// Unknown, is shown as a message.
        /// </summary>
        private static AdvertisementMediaType GetAdvertisementMediaType(InfoType infotype)
        {
            AdvertisementMediaType mediaType;
            switch (infotype)
            {
                case InfoType.FullScreenImage:
                    mediaType = AdvertisementMediaType.Image;
                    break;
                case InfoType.FullScreenVideo:
                    mediaType = AdvertisementMediaType.Video;
                    break;
                default:
                    mediaType = AdvertisementMediaType.Message;
                    break;
            }
            return mediaType;
        }

        /// <summary>
        /// Picks the type by a fixed precedence over the matched identifiers: activated promotion
        /// group, then available promotion group, then scanned code, then product ID, else a
        /// system-wide promotion. Example: an item matching both ScannedCode and
        /// PromotionGroupReferenceId "42" gives AvailablePromotion with reference id "42". Only the
        /// first two cases set promotionReferenceId, which otherwise stays empty. A null
        /// MatchedIdentifiers makes every lookup null, so the result is TotalSystemPromotion.
        /// </summary>
        private static AdvertisementType GetAdvertisementType(InfoItem infoUnit, out string promotionReferenceId)
        {
            promotionReferenceId = string.Empty;
            var activateCombinationIdentifier = infoUnit.MatchedIdentifiers?.FirstOrDefault(i => i.Type == InfoIdentifierType.ActivatedPromotionGroupReferenceId);
            var combinationReferenceIdentifier = infoUnit.MatchedIdentifiers?.FirstOrDefault(i => i.Type == InfoIdentifierType.PromotionGroupReferenceId);
            var productIdentifier = infoUnit.MatchedIdentifiers?.FirstOrDefault(i => i.Type == InfoIdentifierType.ScannedCode);
            var allProductsIdentifier = infoUnit.MatchedIdentifiers?.FirstOrDefault(i => i.Type == InfoIdentifierType.ProductID);
            if (activateCombinationIdentifier != null)
            {
                promotionReferenceId = activateCombinationIdentifier.Value;
                return AdvertisementType.ActivatedPromotion;
            }
            if (combinationReferenceIdentifier != null)
            {
                promotionReferenceId = combinationReferenceIdentifier.Value;
                return AdvertisementType.AvailablePromotion;
            }
            if (productIdentifier != null)
            {
                return AdvertisementType.ItemMedia;
            }
            if (allProductsIdentifier != null)
            {
                return AdvertisementType.CatalogProduct;
            }
            return AdvertisementType.TotalSystemPromotion;
        }

        /// <summary>
        /// Lazy iterator: nothing runs until it is enumerated, and the dedup sets live only for
        /// that one enumeration. Available promotions are scanned first, then activated ones, and
        /// available promotions without attributes are skipped.
        /// </summary>
        private static IEnumerable<InfoIdentifier> GetPromotionModuleIdentifiers(Item item)
        {
            var foundcombinations = new HashSet<string>();
            var foundReferenceIds = new HashSet<string>();
            var foundMessages = new HashSet<string>();
            foreach (var availablePromotion in item.AvailablePromotions)
            {
                if (availablePromotion.Attributes != null)
                {
                    string combinationId;
                    if (availablePromotion.Attributes.TryGetValue("combinationid", out combinationId) && foundcombinations.Add(combinationId))
                    {
                        yield return new InfoIdentifier(InfoIdentifierType.PromotionGroupReferenceId, combinationId);
                    }
                    string referenceId;
                    if (availablePromotion.Attributes.TryGetValue("referenceid", out referenceId))
                    {
                        // referenceid and discounttype share foundMessages, so equal padded values
                        // yield one identifier between them. Padding is to at least three
                        // characters: "7" gives COMBINATIONMESSAGE007, while "1234" is kept whole.
                        string message = $"COMBINATIONMESSAGE{referenceId.PadLeft(3, '0')}";
                        if (foundMessages.Add(message))
                        {
                            yield return new InfoIdentifier(InfoIdentifierType.PromotionGroupType, message);
                        }
                        message = null;
                    }
                    string type;
                    if (availablePromotion.Attributes.TryGetValue("discounttype", out type))
                    {
                        string message = $"COMBINATIONMESSAGE{type.PadLeft(3, '0')}";
                        if (foundMessages.Add(message))
                        {
                            yield return new InfoIdentifier(InfoIdentifierType.PromotionGroupType, message);
                        }
                        message = null;
                    }
                }
            }
            foreach (var activatedPromotion in item.ActivatedPromotions)
            {
                string promotionReferenceId;
                // Only activated promotions whose Promotion and Attributes are present and carry a
                // referenceid contribute, and a repeated reference id is yielded once.
                if (activatedPromotion.Promotion != null && activatedPromotion.Promotion.Attributes != null
                    && activatedPromotion.Promotion.Attributes.TryGetValue("referenceid", out promotionReferenceId) && foundReferenceIds.Add(promotionReferenceId))
                {
                    yield return new InfoIdentifier(InfoIdentifierType.ActivatedPromotionGroupReferenceId, promotionReferenceId);
                }
            }
        }

        /// <summary>
        /// Wraps the event's enum name as a single Event identifier.
        /// </summary>
        public static InfoIdentifier[] CreateIdentifiersForEventMedia(DataClassifications.Session.SelfScanEvents selfscanEvent)
        {
            return new [] { new InfoIdentifier(InfoIdentifierType.Event,selfscanEvent.ToString()) };
        }

        /// <summary>
        /// Keeps Id, Media, PromotionId and Department and swaps only the type, so the copy can
        /// still be matched to the original by Id.
        /// </summary>
        public static Advertisement CreateAdvertisementWithType(Advertisement advertisement, AdvertisementType advertisementType)
        {
            return new Advertisement(advertisement.Id, advertisementType, advertisement.Media, advertisement.PromotionId, advertisement.Department);
        }
    }
}
