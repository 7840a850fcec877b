/*
 * Describes an iBeacon entry for XML: id, major and minor numbers, trigger, range and timing
 * settings kept as text, and an untyped sensor value. XmlDipAttribute flattens the attributes of
 * an XML fragment into name/value pairs and can build a single element back from such pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Selfscan.Extensions.Providers.MediaObjects.MediaXMLObject
{
    /// <summary>
    /// These XmlInclude entries let the serializer handle Sensor when it holds a string or a list
    /// of XmlDipAttribute.
    /// </summary>
    [XmlInclude(typeof(String))]
    [XmlInclude(typeof(List<XmlDipAttribute>))]
    public class XMLBeacon
    {
        [XmlElement("ibeaconid")]
        public String iBeaconID { get; set; }

        [XmlElement("ibeaconmajor")]
        public Int32 iBeaconMajor { get; set; }

        [XmlElement("ibeaconminor")]
        public Int32 iBeaconMinor { get; set; }
        
        [XmlElement("ibeaconactivatetrigger")]
        public String iBeaconActivateTrigger { get; set; }
        
        [XmlElement("ibeaconactivaterange")]
        public String iBeaconActivateRange { get; set; }
        
        [XmlElement("ibeaconresetTrigger")]
        public String iBeaconResetTrigger { get; set; }
        
        [XmlElement("ibeaconresetrange")]
        public String iBeaconResetRange { get; set; }
        
        [XmlElement("ibeaconactivateinterval")]
        public String iBeaconActivateInterval { get; set; }
        
        [XmlElement("ibeacondetectiontime")]
        public String iBeaconDetectionTime { get; set; }

        [XmlElement("sensor")]
        public object Sensor { get; set; }
    }


    public class XmlDipAttribute
    {
        /// <summary>
        /// Fragment conformance accepts input with several top-level elements or none. Every
        /// attribute of every element is collected in document order into one flat list, which
        /// loses the element each attribute came from.
        /// </summary>
        public static List<XmlDipAttribute> ReadXmlFragment(String xml)
        {
            List<XmlDipAttribute> fragments = new List<XmlDipAttribute>();

            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ConformanceLevel = ConformanceLevel.Fragment;

            using (XmlReader reader = XmlReader.Create(new System.IO.StringReader(xml), settings))
            {
                while (reader.Read())
                {
                    if (reader.HasAttributes)
                    {
                        while (reader.MoveToNextAttribute())
                        {
                            fragments.Add(new XmlDipAttribute() { Name = reader.Name, Value = reader.Value });
                        }
                        // Moves the reader from the last attribute back to its element, so the
                        // next Read advances to the following node.
                        reader.MoveToElement();
                    }
                }

                return fragments;
            }
        }

        /// <summary>
        /// Builds one self-closing Node element, passing only the values through
        /// SecurityElement.Escape. For example, one pair id and a&amp;b yields &lt;Node
        /// id="a&amp;amp;b"  /&gt; with two spaces before the slash, and an empty list yields
        /// &lt;Node  /&gt;.
        /// </summary>
        public static String AttributesToDip(List<XmlDipAttribute> attributes)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("<Node ");
            foreach (XmlDipAttribute attribute in attributes)
            {
                builder.Append(attribute.Name);
                builder.Append("=\"");
                builder.Append(System.Security.SecurityElement.Escape(attribute.Value));
                builder.Append("\" ");
            }
            builder.Append(" />");

            return builder.ToString();
        }

        public string Name { get; set; }
        public string Value { get; set; }
    }
}
