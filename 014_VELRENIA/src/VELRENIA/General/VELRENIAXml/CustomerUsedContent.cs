/*
 * Holds a card number and a list of content id and quantity pairs, and converts the whole object
 * to and from an XML string with XmlSerializer. Both conversions catch every exception, log its
 * message at low volume and return null, so callers have to check for null rather than catch.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;

namespace VELRENIA.General.VELRENIAXml
{  
    /// <summary>
    /// CustomerUsedContent
    /// </summary>
    public class CustomerUsedContent
    {
        #region definition

        public CustomerUsedContent()
        {
            // The list is created here so that a fresh instance serializes an empty list instead
            // of a null field.
            this.ContentUsedList = new List<ContentUsed>();
        }

        #endregion

        #region Functions

        /// <summary>
        /// GenerateXMLString
        /// </summary>
        /// <returns></returns>
        public string GenerateXMLString()
        {
            XmlSerializer ser = new XmlSerializer(typeof(CustomerUsedContent));
            try
            {
                using (TextWriter writer = new StringWriter())
                {
                    // StringWriter reports UTF-16, so the XML declaration in the returned string
                    // names the utf-16 encoding.
                    ser.Serialize(writer, this);
                    return writer.ToString();
                }
            }
            catch (Exception ex)
            {
                Log.Instance.WriteEntry("CustomerUsedContent.GenerateXMLString error parsing: " + ex.Message, LogVolume.Low);
                return null;
            }
        }

        /// <summary>
        /// CreateFromXml
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public static CustomerUsedContent CreateFromXml(string result)
        {
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(CustomerUsedContent));
                using (TextReader reader = new StringReader(result))
                {
                    // A null argument makes StringReader throw, and the catch turns that into a
                    // null result, the same as for malformed XML.
                    return (CustomerUsedContent)ser.Deserialize(reader);
                }
            }
            catch (Exception ex)
            {
                Log.Instance.WriteEntry("CustomerUsedContent.CreateFromXml error parsing: " + ex.Message, LogVolume.Low);
                return null;
            }
        }

        #endregion

        #region ContentUsed
        /// <summary>
        /// ContentUsed
        /// </summary>
        [XmlType(TypeName = "ContentUsed")]
        public struct ContentUsed
        {
            /// <summary>
            /// XmlSerializer writes each public field as a child element of every ContentUsed
            /// element, id first and then quantity.
            /// </summary>
            public int id;
            public int quantity;

            public ContentUsed(int nid, int nquantity)
            {
                this.id = nid;
                this.quantity = nquantity;
            } 
        }
        #endregion

        public string Cardnumber;

        public List<ContentUsed> ContentUsedList;

    }
}
