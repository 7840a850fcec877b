/*
 * Holds optional extra texts for an item together with its advertisements, and works out an image
 * link from those advertisements once, at construction. Default() gives an instance that IsEmpty
 * reports as empty, and AbstractItem falls back to it when no extra info is given.
 */
using Velrenia.MyScan.Core.MyPromo;
using System.Collections.Generic;
using System.Linq;

namespace Velrenia.MyScan.Core.Baskets.Data
{
  public sealed class AdditionalItemInfo
  {
    internal AdditionalItemInfo(string additionalInformation, string detailedItemDescription, string allergyInformation, string nutritionalInformation, IEnumerable<Advertisement> advertisements)
    {
      AdditionalInformation = additionalInformation;
      DetailedItemDescription = detailedItemDescription;
      AllergyInformation = allergyInformation;
      NutritionalInformation = nutritionalInformation;
      Advertisements = advertisements ?? new Advertisement[0];
      // Takes the media link of the first advertisement whose type is ItemMedia and whose media is
      // an image; when none matches, ItemImageUri is null.
      ItemImageUri = Advertisements.FirstOrDefault((adv) => adv.Type == AdvertisementType.ItemMedia && adv.Media.Type == AdvertisementMediaType.Image)?.Media?.Uri;
    }

    public string DetailedItemDescription { get; }

    public string AllergyInformation { get;  }

    public string NutritionalInformation { get; }

    public string AdditionalInformation { get; }

    public IEnumerable<Advertisement> Advertisements { get; }

    public string ItemImageUri { get;  }

    public bool IsEmpty()
    {
      // Only exact empty strings count, so a null text field makes this false and an instance
      // built with null texts is not empty.
      return string.Equals(AdditionalInformation, string.Empty) && string.Equals(DetailedItemDescription, string.Empty) && string.Equals(AllergyInformation, string.Empty) && string.Equals(NutritionalInformation, string.Empty) && Advertisements.Count() == 0;
    }

    public static AdditionalItemInfo Default()
    {
      return new AdditionalItemInfo(string.Empty, string.Empty, string.Empty, string.Empty, null);
    }
  }
}
