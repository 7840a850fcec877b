/*
 * Converts one parsed XML medium into a serializable media entry. File name, message and barcode
 * are copied as they are, and Caption becomes Title. The media type text is lower-cased and mapped
 * to an InfoType: null or empty means AdvertisementImage, several types accept two spellings, and
 * any text not listed maps to Unknown.
 */
using Selfscan.Extensions.Providers.MediaObjects.MediaXMLObject;
using System;

namespace Selfscan.Extensions.Providers.MediaObjects
{
    [Serializable]
    public class MediumObject
    {
        public string FileName { get; set; }
        public InfoType InfoType { get; set; }
        public string Message { get; set; }
        public string Title { get; set; }
        public string Barcode { get; set; }

        public MediumObject()
        { }

        public MediumObject(XMLMedium nParentObject)
        {
            this.FileName = nParentObject.FileName;
            this.Message = nParentObject.Message;
            this.Title = nParentObject.Caption;
            this.Barcode = nParentObject.Barcode;

            if(string.IsNullOrEmpty(nParentObject.Mediatype))
            {
                this.InfoType = InfoType.AdvertisementImage;
            }
            else
            {
                // ToLower makes the match case-insensitive, so "Video" and "VIDEO" both reach the
                // "video" case.
                switch (nParentObject.Mediatype.ToLower())
                {
                    // The short and long spellings share a result: "audio" and
                    // "advertisementaudio" both give AdvertisementAudio.
                    case "audio":
                    case "advertisementaudio":
                        this.InfoType = InfoType.AdvertisementAudio; break;
                    case "video":
                    case "advertisementvideo":
                        this.InfoType = InfoType.AdvertisementVideo; break;
                    // "highresimage" is an alias that yields the same AdvertisementImage as an
                    // empty media type.
                    case "highresimage":
                    case "advertisementimage":
                        this.InfoType = InfoType.AdvertisementImage; break;
                    case "hardwareeffect":
                        this.InfoType = InfoType.HardwareEffect; break;
                    case "additionalinformation":
                        this.InfoType = InfoType.AdditionalInformation; break;
                    case "agerequirementmessage":
                        this.InfoType = InfoType.AgeRequirementMessage; break;
                    case "allergyinformation":
                        this.InfoType = InfoType.AllergyInformation; break;
                    case "detaileditemdescription":
                        this.InfoType = InfoType.DetailedItemDescription; break;
                    case "discounttypemessage":
                        this.InfoType = InfoType.DiscountTypeMessage; break;
                    case "duplicatemessage":
                        this.InfoType = InfoType.DuplicateMessage; break;
                    case "itemmessage":
                        this.InfoType = InfoType.ItemMessage; break;
                    case "nutritionalinformation":
                        this.InfoType = InfoType.NutritionalInformation; break;
                    case "promotionmessage":
                        this.InfoType = InfoType.PromotionMessage; break;
                    // Unlisted text such as "picture" does not throw; it gives Unknown.
                    default: this.InfoType = InfoType.Unknown; break;
                }
            }       
        }
    }
}
