/*
 * Builds the core AdditionalItemInfo from a selfscan AdditionalInformation response by copying its
 * four text fields and attaching an advertisement list that the caller supplies separately.
 */
using System;
using System.Collections.Generic;
using Velrenia.MyScan.Core.MyPromo;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.Data
{
    internal class AdditionalInformationMapper
    {
        public static MyScan.Core.Baskets.Data.AdditionalItemInfo Map(Velrenia.Selfscan.AdditionalInformation responseAdditionalInfo, IEnumerable<Advertisement> advertisementList)
        {
            // Only the response is checked here; advertisementList is passed to the constructor
            // without a null check.
            if (responseAdditionalInfo == null)
            {
                throw new ArgumentNullException(nameof(responseAdditionalInfo));
            }

            // Constructor order is item info, detailed description, allergy, nutrition, then
            // advertisements.
            var additionalItemsInfo = new MyScan.Core.Baskets.Data.AdditionalItemInfo(
                                        responseAdditionalInfo.AdditionalItemInfo,
                                        responseAdditionalInfo.DetailedItemDescription,
                                        responseAdditionalInfo.AllergyInformation,
                                        responseAdditionalInfo.NutritionalInformation,
                                        advertisementList
                                    );
            return additionalItemsInfo;
        }

    }
}
