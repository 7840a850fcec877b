/*
 * Holds two promotion documents, system and dynamic, each created empty in the constructor.
 */
using Selfscan.Extensions.Providers.MediaObjects.MediaXMLObject;
using System;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Selfscan.Extensions.Providers.Mappings
{
     public class AdvertisementMapping
     {
        public MediaXMLObject SystemPromotions { get; set; }

        public MediaXMLObject DynamicPromotions { get; set; }

        public AdvertisementMapping()
        {
            this.SystemPromotions = new MediaXMLObject();
            this.DynamicPromotions = new MediaXMLObject();
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// XmlSerializer skips each document unless it is non-null and has at least one promotion.
        /// Its promotions list must itself be non-null.
        /// </summary>
        public Boolean ShouldSerializeSystemPromotions()
        {
            return this.SystemPromotions != null && this.SystemPromotions.promotions.Count > 0;
        }

        public Boolean ShouldSerializeDynamicPromotions()
        {
            return this.DynamicPromotions != null && this.DynamicPromotions.promotions.Count > 0;
        }
    }
}
