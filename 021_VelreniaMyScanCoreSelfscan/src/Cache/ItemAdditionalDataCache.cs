using Velrenia.MyScan.Core.Baskets.Data;
using System.Collections.Concurrent;
using System.Linq;

namespace Velrenia.MyScan.Core.Selfscan.Cache
{
    /// <summary>
    /// ItemAdditionalDataCache.
    /// </summary>
    internal static class ItemAdditionalDataCache
    {
        private static readonly ConcurrentDictionary<string, AdditionalItemInfo> AdditionalItemInformationCache = new ConcurrentDictionary<string, AdditionalItemInfo>();

        /// <summary>
        /// Add the additional item into the cache
        /// </summary>
        /// <param name="barcodeString">The item barcode.</param>
        /// <param name="additionalItemInfo">The additional item information.</param>
        public static void AddAdditionalInformation(string barcodeString, AdditionalItemInfo additionalItemInfo)
        {
            // If a barcode exists already, handle its values being updated, else try to add it.
            if (AdditionalItemInformationCache.TryGetValue(barcodeString, out var oldValues))
            {
                if (oldValues != null)
                {
                    if (oldValues.Advertisements.Count() != additionalItemInfo.Advertisements.Count() && !additionalItemInfo.IsEmpty())
                    {
                        AdditionalItemInformationCache[barcodeString] = additionalItemInfo;
                    }

                    foreach (var adv in additionalItemInfo.Advertisements)
                    {
                        var cachedAdv = oldValues.Advertisements.FirstOrDefault(ad => ad.PromotionId == adv.PromotionId);
                        if (cachedAdv == null)
                        {
                            AdditionalItemInformationCache[barcodeString] = additionalItemInfo;
                        }
                    }
                }
            }

            // No value found replace item additional data data
            if (!AdditionalItemInformationCache.ContainsKey(barcodeString))
            {
                AdditionalItemInformationCache.TryAdd(barcodeString, additionalItemInfo);
            }
        }

        /// <summary>
        /// Clears the cache.
        /// </summary>
        public static void ClearAdditionalInformation()
        {
            AdditionalItemInformationCache.Clear();
        }

        /// <summary>
        /// Gets the additional item information from the cache
        /// </summary>
        /// <param name="barcodeString">The item barcode.</param>
        /// <returns>The additional item information</returns>
        public static AdditionalItemInfo GetAdditionalItemInfo(string barcodeString)
        {
            var foundItem = AdditionalItemInformationCache.TryGetValue(barcodeString, out var additionalItemInfo);
            return foundItem ? additionalItemInfo : AdditionalItemInfo.Default();
        }
    }
}
