using System;
using System.Collections.Generic;
using System.Text;

namespace Selfscan.Tickets.Xml
{
    /// <summary>
    /// A ticket as it is exchanged with other systems: the Document element with a header, the item group and a
    /// footer, whose values are all text.
    /// </summary>
    [Serializable]
    public class ExternalTicket
    {
        public ExternalTicket()
        {
            Header = new Header();
            ItemGroup = new List<Item>();
            Footer = new Footer();
        }

        public Header Header { get; set; }

        public List<Item> ItemGroup { get; set; }

        public Footer Footer { get; set; }

        /// <summary>
        /// Gets the XML schema of a MyScan ticket: the elements marked <see cref="MyScanTicketElement"/>.
        /// </summary>
        public static string GetMyScanTicketSchema()
        {
            return CreateSchema(typeof(MyScanTicketElement));
        }

        /// <summary>
        /// Gets the XML schema of a POS ticket: the elements marked <see cref="POSTicketElement"/>.
        /// </summary>
        public static string GetPOSTicketSchema()
        {
            return CreateSchema(typeof(POSTicketElement));
        }

        /// <summary>
        /// Gets the XML schema of a generic ticket: every element that is serialized.
        /// </summary>
        public static string GetGenericTicketSchema()
        {
            return CreateSchema(null);
        }

        /// <summary>
        /// Gets the XML schema of a Fenratro MyScan ticket: the elements marked <see cref="FenratroMyScanTicketElement"/>.
        /// </summary>
        public static string GetFenratroMyScanTicketSchema()
        {
            return CreateSchema(typeof(FenratroMyScanTicketElement));
        }

        // The schema of the document TicketSerializer writes: DocumentVersion, Header, an optional ItemGroup of
        // Item elements, and Footer. Every value element is optional text, in any order.
        private static string CreateSchema(Type elementMarker)
        {
            var schema = new StringBuilder();
            schema.Append("<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\"><xs:element name=\"Document\"><xs:complexType><xs:sequence>");
            schema.Append("<xs:element name=\"DocumentVersion\" type=\"xs:string\"/>");
            AppendElement(schema, typeof(Header), elementMarker, string.Empty);
            schema.Append("<xs:element name=\"ItemGroup\" minOccurs=\"0\"><xs:complexType><xs:sequence>");
            AppendElement(schema, typeof(Item), elementMarker, " minOccurs=\"0\" maxOccurs=\"unbounded\"");
            schema.Append("</xs:sequence></xs:complexType></xs:element>");
            AppendElement(schema, typeof(Footer), elementMarker, string.Empty);
            schema.Append("</xs:sequence></xs:complexType></xs:element></xs:schema>");
            return schema.ToString();
        }

        private static void AppendElement(StringBuilder schema, Type type, Type elementMarker, string occurs)
        {
            schema.Append("<xs:element name=\"" + type.Name + "\"" + occurs + "><xs:complexType><xs:all>");
            foreach (var property in type.GetProperties())
            {
                if (property.IsDefined(typeof(NotSerialized), false) || (elementMarker != null && !property.IsDefined(elementMarker, false)))
                {
                    continue;
                }
                schema.Append("<xs:element name=\"" + property.Name + "\" type=\"xs:string\" minOccurs=\"0\"/>");
            }
            schema.Append("</xs:all></xs:complexType></xs:element>");
        }
    }
}
