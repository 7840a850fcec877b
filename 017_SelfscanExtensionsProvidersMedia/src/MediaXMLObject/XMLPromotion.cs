/*
 * One promotion entry: its name, identification rules, active period, media list, a show flag and
 * a department, all as XML elements.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Selfscan.Extensions.Providers.MediaObjects.MediaXMLObject
{
    public class XMLPromotion
    {
        [XmlElement("name")]
        public string Name { get; set; }
        [XmlElement("identification")]
        public XMLIdentifiers Identification { get; set; }
        [XmlElement("period")]
        public XMLPeriod Period { get; set; }
        [XmlArray("media"), XmlArrayItem("medium")]
        public List<XMLMedium> Medium { get; set; }
        [XmlElement("showinmypromoscreen")]
        public string Show { get; set; }
        [XmlElement("department")]
        public string Department { get; set; }

        /// <summary>
        /// Only Medium gets a default; Identification and Period stay null until they are set or
        /// read from XML.
        /// </summary>
        public XMLPromotion()
        {
            Medium = new List<XMLMedium>();
        }
    }
}
