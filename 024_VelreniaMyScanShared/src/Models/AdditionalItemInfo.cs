/*
 * Holds an item's optional text details and advertisements. Advertisement is an alias for the core
 * MyPromo type.
 */
using System.Collections.Generic;
using Advertisement = Velrenia.MyScan.Core.MyPromo.Advertisement;

namespace Velrenia.MyScan.Shared.Models
{
    public class AdditionalItemInfo
    {
        /// <summary>
        /// Leaves every property null. The cart converter uses this constructor when a basket item
        /// has no additional info.
        /// </summary>
        public AdditionalItemInfo()
        {

        }

        /// <summary>
        /// The parameter order differs from the property order, so positional callers must follow
        /// this signature.
        /// </summary>
        public AdditionalItemInfo(string additionalInformation, string allergyInformation,
            string detailedItemDescription, string nutritionalInformation, IEnumerable<Advertisement> advertisements)
        {
            AdditionalInformation = additionalInformation;
            AllergyInformation = allergyInformation;
            DetailedItemDescription = detailedItemDescription;
            NutritionalInformation = nutritionalInformation;
            Advertisements = advertisements;
        }

        public string DetailedItemDescription { get; set; }

        public string AllergyInformation { get; set; }

        public string NutritionalInformation { get; set; }

        public string AdditionalInformation { get; set; }

        public IEnumerable<Advertisement> Advertisements { get; set; }
    }
}
