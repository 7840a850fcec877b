/*
 * Describes a media item of a promotion: a file name plus an optional language, media type,
 * caption, message and barcode.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Selfscan.Extensions.Providers.MediaObjects.MediaXMLObject
{
    // Class to get all media elements with filename, language, mediatype, caption, message and barcode (optional)
    public class XMLMediaCollection
    {
        /// <summary>
        /// XmlElement on a list writes each item as a repeated medium element with no wrapper.
        /// </summary>
        [XmlElement("medium")]
        public List<XMLMedium> medium = new List<XMLMedium>();
    }

    public class XMLMedium
    {
        [XmlElement("file")]
        public string FileName { get; set; }
        /// <summary>
        /// IsNullable true makes a null value appear as an empty element marked xsi:nil instead of
        /// being left out.
        /// </summary>
        [XmlElement("languagecode", IsNullable = true)]
        public string Language { get; set; }
        [XmlElement("mediatype", IsNullable = true)]
        public string Mediatype { get; set; }
        [XmlElement("caption", IsNullable = true)]
        public string Caption { get; set; }
        [XmlElement("message", IsNullable = true)]
        public string Message { get; set; }
        [XmlElement("barcode", IsNullable = true)]
        public string Barcode { get; set; }
    }
}
