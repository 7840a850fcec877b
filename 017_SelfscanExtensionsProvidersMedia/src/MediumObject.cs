using Velrenia.AdditionalInformation.Plugins;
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
                this.InfoType = InfoType.PromotionImage;
            }
            else
            {
                switch (nParentObject.Mediatype.ToLower())
                {
                    case "audio":
                    case "advertisementaudio":
                        this.InfoType = InfoType.PromotionSound; break;
                    case "video":
                    case "advertisementvideo":
                        this.InfoType = InfoType.PromotionVideo; break;
                    case "highresimage":
                    case "advertisementimage":
                        this.InfoType = InfoType.PromotionImage; break;
                    case "hardwareeffect":
                        this.InfoType = InfoType.HardwareEffect; break;
                    case "additionalinformation":
                        this.InfoType = InfoType.AdditionalInformation; break;
                    case "agerequirementmessage":
                        this.InfoType = InfoType.AgeRequirement; break;
                    case "allergyinformation":
                        this.InfoType = InfoType.Allergy; break;
                    case "detaileditemdescription":
                        this.InfoType = InfoType.DetailedItemDescription; break;
                    case "discounttypemessage":
                        this.InfoType = InfoType.DiscountTypeMessage; break;
                    case "duplicatemessage":
                        this.InfoType = InfoType.DuplicateItemMessage; break;
                    case "itemmessage":
                        this.InfoType = InfoType.ItemMessage; break;
                    case "nutritionalinformation":
                        this.InfoType = InfoType.Nutritional; break;
                    case "promotionmessage":
                        this.InfoType = InfoType.Promotion; break;
                    default: this.InfoType = InfoType.Unknown; break;
                }
            }       
        }
    }
}
