/*
 * Root of the promotion XML document (element mypromo): a list of promotions plus the priorities
 * element. Static helpers write it to a file and read it from a file or string through one shared
 * XmlSerializer.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;

namespace Selfscan.Extensions.Providers.MediaObjects.MediaXMLObject
{
    // New XML based media object used for all XML serialization
    [XmlRoot("mypromo")]
    public class MediaXMLObject
    {
        // Static method for formatting a MediaXMLObject to an XML output file
        public static void WriteToXML(MediaXMLObject objectotwrite, string nFilename)
        {
            // StreamWriter creates the file or overwrites an existing one.
            using (StreamWriter wr = new StreamWriter(nFilename))
            {
                _xMLSerializer.Serialize(wr, objectotwrite);
            }
        }

        // Static method for getting a MediaXMLObject from an XML input file
        public static MediaXMLObject ReadFromXML(string nFilename)
        {
            using (StreamReader rdr = new StreamReader(nFilename))
            {
                return (MediaXMLObject)_xMLSerializer.Deserialize(rdr);
            }
        }

        public static MediaXMLObject ReadFromString(string nXMLString)
        {
            using (StringReader rdr = new StringReader(nXMLString))
            {
                return (MediaXMLObject)_xMLSerializer.Deserialize(rdr);
            }
        }

        /// <summary>
        /// With no XmlArray attribute, the wrapper element takes the property name, so the output
        /// is a promotions element containing promotion elements.
        /// </summary>
        [XmlArrayItem("promotion", IsNullable = false)]
        public List<XMLPromotion> promotions { get; set; }

        [XmlElement("priorities")]
        public MatchPriorityList PrioList { get; set; }


        #region Xml Serialization variables
        /// <summary>
        /// Built once for this type and reused by all three static helpers.
        /// </summary>
        static System.Xml.Serialization.XmlSerializer _xMLSerializer = new System.Xml.Serialization.XmlSerializer(typeof(MediaXMLObject));

        #endregion

        public MediaXMLObject()
        {
            promotions = new List<XMLPromotion>();
            PrioList = new MatchPriorityList();
        }
    }
}
