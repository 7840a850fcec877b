/*
 * Converts self-scan tickets between three shapes and builds a live Ticket from one of them. The
 * three shapes are an XML document, CSV rows that are 33 or 23 columns wide, and an in-memory
 * ExternalTicket with a Header, an ItemGroup and a Footer. XML reading loads the document and may
 * validate it against a schema chosen by TicketType. It then fills the header, the items and the
 * footer by reflection, matching each property name (or an old element name for rescan tickets) to
 * a child element; XML writing walks the same properties the other way. CSV paths pass through a
 * DataTable: the first row is the header (type column 1 is "0"), the middle rows are items ("1")
 * and the last row is the footer ("2"). Format detection looks for an XML declaration at the start
 * and otherwise counts the commas in the first line. The validation outcome sits in one field that
 * each XML or CSV read resets, so concurrent reads on one instance overwrite each other's result.
 */
namespace Selfscan.Tickets.Serialization.Text {
    using Selfscan.Barcodes;
    using Selfscan.Items;
    using Selfscan.Settings;
    using Selfscan.Tickets.Xml;
    using Item = Selfscan.Tickets.Xml.Item;
    using Selfscan.Trip;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Text;
    using System.Xml;
    using System.Xml.Schema;
    using Microsoft.VisualBasic.FileIO;

    /// <summary>
    /// Holds one piece of per-read state, the last XML validation event, plus a write flag. Every
    /// other method works only on its arguments, so calls can be made in any order.
    /// </summary>
    public class TicketSerializer : ITicketSerializer
    {
        /// <summary>
        /// Describes the format of a ticket source. The detection helpers set XML when they see a
        /// declaration, CSVCompact for exactly 22 commas in the first line, and CSV otherwise;
        /// Unknown is only the starting value.
        /// </summary>
        public enum FileFormat
        {
            Unknown = 0,
            CSV = 1,
            CSVCompact = 2,
            XML = 3
        }

        /// <summary>
        /// Chooses both the schema used to validate XML and which properties take part in reading
        /// and writing. GenericTicket uses every property not marked NotSerialized. RescanTicket
        /// has no schema and uses old element names.
        /// </summary>
        public enum TicketType
        {
            GenericTicket = 0,
            MyScanTicket = 1,
            POSTicket = 2,
            RescanTicket = 3,
            FenratroMyScanTicket = 4
        }

        /// <summary>
        /// These are bit flags, so options combine with bitwise OR and are tested with a mask.
        /// </summary>
        [Flags]
        public enum CSVConvertOptions
        {
            None = 0,
            /// <summary>
            /// On CSV read, 23-field rows are widened to 33 and rows of any other width are
            /// rejected. Without this flag, rows are kept as parsed.
            /// </summary>
            ExpandTo33Columns = 0x00000001,
            /// <summary>
            /// On CSV write, the footer row's position column (6) carries Footer.NumberOfItems
            /// instead of the fixed "0".
            /// </summary>
            ReadPositionNumberAsTotalNumberOfItems = 0x00000002,
            AddNewLineToEnd = 0x00000004
        }

        /// <summary>
        /// Width of the full CSV layout. Columns 0 to 9 hold shared ticket data, 10 to 22 hold item
        /// data, 23 to 31 hold footer data and 32 holds the timestamp.
        /// </summary>
        private const int CSV_COLUMN_COUNT = 33;
        /// <summary>
        /// Width of the compact layout, which drops ten of the 33 columns; ConvertRow23ToRow33
        /// marks which ones.
        /// </summary>
        private const int CSV_COMPACT_COLUMN_COUNT = 23;

        /// <summary>
        /// When true, a null or empty property is written as an element containing "0" instead of
        /// being left out of the XML.
        /// </summary>
        public bool DebugWriteDefaultWhenEmpty { get; set; }
        /// <summary>
        /// Holds the last event raised while validating a document in GetExternalTicket(Stream,
        /// TicketType). It is null when validation raised nothing or no schema applied, and
        /// GetDataTableFromCSV also resets it to null.
        /// </summary>
        public ValidationEventArgs ValidationResult { get { return validationResult; } }
        private ValidationEventArgs validationResult;

        public TicketSerializer()
        {
            // With the default of false, empty properties produce no element at all, so the reader
            // later sees them as missing and fills them with "".
            this.DebugWriteDefaultWhenEmpty = false;
        }

        /// <summary>
        /// Opens an existing file with FileMode.Open, which throws if the file is absent, and
        /// closes it once the ticket has been built. It always reads the file as a GenericTicket.
        /// </summary>
        public Ticket DeserializeTicket(ShoppingTrip trip, TicketSettings ticketSettings, string filePath)
        {
            using (Stream stream = new FileStream(filePath, FileMode.Open))
                return DeserializeTicket(trip, ticketSettings, stream);
        }

        public Ticket DeserializeTicket(ShoppingTrip trip, TicketSettings ticketSettings, Stream stream)
        {
            // The generic schema is applied whatever kind of XML the stream holds.
            ExternalTicket ticketObject = GetExternalTicket(stream, TicketType.GenericTicket);
            return DeserializeTicket(trip, ticketSettings, ticketObject);
        }

        /// <summary>
        /// Turns an ExternalTicket into a live Ticket by replaying its items. Each item barcode is
        /// parsed through the trip. A barcode that does not parse as an item barcode, or that the
        /// ticket refuses, is still recorded as an unknown item, so no entry in ItemGroup is lost.
        /// Header and Footer are not read.
        /// </summary>
        public static Ticket DeserializeTicket(ShoppingTrip trip, TicketSettings ticketSettings, ExternalTicket ticketObject)
        {
            Ticket ticket = new Ticket(trip, ticketSettings);
            foreach (var item in ticketObject.ItemGroup)
            {
                // The as-cast yields null both when parsing fails to produce anything and when it
                // produces a barcode that is not an ItemBarcode.
                ItemBarcode barcode = trip.ParseBarcode(item.Barcode) as ItemBarcode;
                if (barcode == null)
                {
                    ticket.AddUnknownItem(item.Barcode);
                    continue;
                }

                DateTime timestamp;
                try
                {
                    // Expects exactly 14 digits running from year down to seconds. Any parse
                    // failure, including a null or empty timestamp, falls back to the current
                    // local time.
                    timestamp = DateTime.ParseExact(item.Timestamp, "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
                }
                catch
                {
                    timestamp = DateTime.Now;
                }

                // Every item is added with quantity 1 and no packaging. If Add reports anything
                // but Success, the barcode string from the parsed scan data is kept as an unknown
                // item instead.
                if (ticket.Add(barcode, timestamp, 1, Packaging.None).Result != AddToTicketResult.Success)
                    ticket.AddUnknownItem(barcode.ScanData.BarcodeString);
            }

            return ticket;
        }

        /// <summary>
        /// Same as the stream overload, read as a GenericTicket; the file stream is closed when the
        /// method returns.
        /// </summary>
        public ExternalTicket GetExternalTicket(string filePath)
        {
            using (Stream stream = new FileStream(filePath, FileMode.Open))
                return GetExternalTicket(stream, TicketType.GenericTicket);
        }

        public ExternalTicket GetExternalTicket(string filePath, TicketType ticketType)
        {
            using (Stream stream = new FileStream(filePath, FileMode.Open))
                return GetExternalTicket(stream, ticketType);
        }
	
        /// <summary>
        /// Writes the string followed by one newline through a StreamWriter. The bytes are copied
        /// into a second stream because the using block disposes the temporary stream. The returned
        /// stream starts at position 0 and belongs to the caller.
        /// </summary>
        private MemoryStream BuildMemoryStreamFromString(string str)
        {
            MemoryStream lStreamResult = new MemoryStream();
            using (MemoryStream lStreamTemp = new MemoryStream())
            using (StreamWriter lWriter = new StreamWriter(lStreamTemp)) {
                lWriter.WriteLine(str);
                lWriter.Flush();
                lStreamTemp.WriteTo(lStreamResult);
                // Rewinds so that XmlSchema.Read starts at the first byte.
                lStreamResult.Position = 0;
            }
            return lStreamResult;
        }

        /// <summary>
        /// Receives events raised while an embedded schema is read. It records nothing, so only
        /// document validation events reach ValidationResult.
        /// </summary>
        private static void SchemaValidationCallBack(Object sender, ValidationEventArgs e)
        {
        }

        /// <summary>
        /// Keeps only the latest event, so an earlier error is replaced by a later warning or
        /// error. It does not throw, so an invalid document is still parsed.
        /// </summary>
        private void XmlValidationCallBack(object sender, ValidationEventArgs e)
        {
            validationResult = e;
        }

        /// <summary>
        /// Parses the schema text again on every call. RescanTicket and any value not listed get
        /// null, which makes GetExternalTicket skip validation.
        /// </summary>
        private XmlSchema GetXmlSchemaForTicketType(TicketType ticketType)
        {
            switch (ticketType)
            {
                case TicketType.MyScanTicket:
                    return XmlSchema.Read(BuildMemoryStreamFromString(ExternalTicket.GetMyScanTicketSchema()), SchemaValidationCallBack);
                case TicketType.POSTicket:
                    return XmlSchema.Read(BuildMemoryStreamFromString(ExternalTicket.GetPOSTicketSchema()), SchemaValidationCallBack);
                case TicketType.GenericTicket:
                    return XmlSchema.Read(BuildMemoryStreamFromString(ExternalTicket.GetGenericTicketSchema()), SchemaValidationCallBack);
                case TicketType.FenratroMyScanTicket:
                    return XmlSchema.Read(BuildMemoryStreamFromString(ExternalTicket.GetFenratroMyScanTicketSchema()), SchemaValidationCallBack);
            }
            return null;
        }

        /// <summary>
        /// Main XML reader. It loads the document, validates it if a schema applies, and requires a
        /// Document root with DocumentVersion "1" or "2", a Header and a Footer. ItemGroup is
        /// optional. Each section is filled by reflection using the rules for ticketType.
        /// </summary>
        public ExternalTicket GetExternalTicket(Stream stream, TicketType ticketType)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched while loading.
            doc.XmlResolver = null;
            try
            {
                doc.Load(stream);
            }
            catch (XmlException) {
                // Only XmlException is translated, and its details are replaced by a fixed
                // message. I/O errors from the stream pass through unchanged.
                throw new Exception("Bad XML format");
            }

            // Cleared before validating so that ValidationResult reflects this document only.
            validationResult = null;

            XmlSchema schema = GetXmlSchemaForTicketType(ticketType);
            if (schema != null)
            {
                doc.Schemas.Add(schema);
                // Validation errors go to the callback rather than throwing, so parsing continues
                // even for an invalid document.
                doc.Validate(XmlValidationCallBack);
            }

            // The path is evaluated from the document node, so the root element must be named
            // Document. For example, a document with DocumentVersion "3" fails here.
            XmlNode versionNode = doc.SelectSingleNode("Document/DocumentVersion");
            if (versionNode == null)
            {
                throw new Exception("DocumentVersion missing");
            }
            else if (!IsValidDocumentVersion(versionNode.InnerText))
            {
                throw new Exception("Bad document version " + versionNode.InnerText);
            }

            ExternalTicket ticket = new ExternalTicket();

            Header header = new Header();
            XmlNode headerNode = doc.SelectSingleNode("Document/Header");
            if (headerNode == null)
            {
                throw new Exception("Header missing");
            }

            FillPropertiesOfObject(header, headerNode, ticketType);
            ticket.Header = header;

            XmlNode itemGroup = doc.SelectSingleNode("Document/ItemGroup");
            // Every child node of ItemGroup becomes one Item, whatever its element name. A missing
            // or empty ItemGroup leaves the list empty.
            if (itemGroup != null && itemGroup.HasChildNodes)
            {
                foreach (XmlNode itemNode in itemGroup.ChildNodes)
                {
                    Item item = new Item();
                    FillPropertiesOfObject(item, itemNode, ticketType);
                    ticket.ItemGroup.Add(item);
                }
            }

            // The footer is checked only after the items, so a missing footer fails after all
            // items have already been read.
            Footer footer = new Footer();
            XmlNode footerNode = doc.SelectSingleNode("Document/Footer");
            if (footerNode == null)
            {
                throw new Exception("Footer missing");
            }

            FillPropertiesOfObject(footer, footerNode, ticketType);
            ticket.Footer = footer;

            return ticket;
        }

        /// <summary>
        /// Reads an older ticket format. The given fragment is wrapped in a Document root and
        /// reloaded, then Header, each Position element and Footer are read using the RescanTicket
        /// rules. There is no version check and no schema validation. Each Position also gets the
        /// description of its last mix-match.
        /// </summary>
        public ExternalTicket GetExternalTicketFromOldFormat(string unformattedTicket)
        {
            XmlWriterSettings settings = BuildXmlWriterSettings();

            ExternalTicket ticket = new ExternalTicket();

            using (MemoryStream memoryStream = new MemoryStream())
            using (XmlWriter writer = XmlWriter.Create(memoryStream, settings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("Document");
                // WriteRaw inserts the text without escaping, so the input must be a well-formed
                // sequence of elements such as Header, Position and Footer.
                writer.WriteRaw(unformattedTicket);
                writer.WriteEndElement();
                writer.WriteEndDocument();
                writer.Flush();

                // Rewinds so the reader starts at what the writer just produced.
                memoryStream.Seek(0, SeekOrigin.Begin);

                XmlReaderSettings readerSettings = new XmlReaderSettings();
                // Matches the writer settings, whose CheckCharacters is also false, so characters
                // outside the XML range do not stop the load.
                readerSettings.CheckCharacters = false;
                XmlReader reader = XmlReader.Create(memoryStream, readerSettings);
                XmlDocument xmlDoc = new XmlDocument();

                try
                {
                    xmlDoc.Load(reader);
                }
                catch (XmlException)
                {
                    throw new Exception("Bad XML format");
                }

                Header header = new Header();
                XmlNode headerNode = xmlDoc.SelectSingleNode("Document/Header");

                if (headerNode == null)
                {
                    throw new Exception("Header missing");
                }

                // RescanTicket selects properties marked as rescan elements and uses their old
                // element names.
                FillPropertiesOfObject(header, headerNode, TicketType.RescanTicket);
                ticket.Header = header;

                /* 
                 * Positions
                 */
                XmlNodeList positions = xmlDoc.SelectNodes("Document/Position");
                // SelectNodes returns an empty list when no Position elements exist, so the loop
                // then adds nothing.
                if (positions != null)
                {
                    foreach (XmlNode posNode in positions)
                    {
                        Item item = new Item();
                        FillPropertiesOfObject(item, posNode, TicketType.RescanTicket);
                        // Runs after the reflection fill, so it replaces whatever that fill put
                        // into MixMatches.
                        item.MixMatches = GetMixMatchDescription(posNode);
                        ticket.ItemGroup.Add(item);
                    }
                }

                Footer footer = new Footer();
                XmlNode footerNode = xmlDoc.SelectSingleNode("Document/Footer");

                if (footerNode == null)
                {
                    throw new Exception("Footer missing");
                }

                FillPropertiesOfObject(footer, footerNode, TicketType.RescanTicket);
                ticket.Footer = footer;
            }

            return ticket;
        }

        /// <summary>
        /// Only the last MixMatch under MixMatches counts. For example, with three MixMatch entries
        /// the third entry's Description is returned. The result is empty when there are no
        /// entries, no Description, or the Description is not a single text node.
        /// </summary>
        private static string GetMixMatchDescription(XmlNode position)
        {
            string mixMatchDescription = string.Empty;
            XmlNodeList mixMatchList = position.SelectNodes("MixMatches/MixMatch");
            if (mixMatchList != null && mixMatchList.Count > 0)
            {
                XmlNode lastMixMatchInList = mixMatchList[mixMatchList.Count - 1];
                if (lastMixMatchInList != null)
                {
                    XmlNode mixMatchDescriptionNode = lastMixMatchInList.SelectSingleNode("Description");
                    if (mixMatchDescriptionNode != null)
                    {
                        mixMatchDescription = GetInnerTextNoConcatenation(mixMatchDescriptionNode);
                    }
                }
            }

            return mixMatchDescription;
        }

        /// <summary>
        /// For RescanTicket, returns the name from the first OldTicketElementName attribute,
        /// inherited attributes included. Every other type, and a member without that attribute,
        /// uses the member's own name. Types are passed here as well as properties, which is how
        /// the section element names are chosen when writing.
        /// </summary>
        private static string GetTicketElementName(MemberInfo mi, TicketType ticketType)
        {
            if (ticketType == TicketType.RescanTicket)
            {
                object[] attributes = mi.GetCustomAttributes(true);
                if (attributes != null)
                {
                    foreach (object attribute in attributes)
                    {
                        if (attribute is OldTicketElementName)
                        {
                            return ((OldTicketElementName)attribute).Name;
                        }
                    }
                }
            }

            return mi.Name;
        }

        /// <summary>
        /// Sets every public property that SkipElement keeps to the text of the matching child
        /// element. A missing element or one with mixed content sets the property to "", not null.
        /// Because a string is passed to SetValue, a kept property that is not string-typed makes
        /// the call throw.
        /// </summary>
        private void FillPropertiesOfObject(object obj, XmlNode node, TicketType ticketType)
        {
            PropertyInfo[] objProperties = obj.GetType().GetProperties();
            foreach (PropertyInfo objProperty in objProperties)
            {
                if (SkipElement(objProperty, ticketType)) {
                    continue;
                }

                string ticketElementName = GetTicketElementName(objProperty, ticketType);
                // The name is used as a relative XPath, so this finds the first direct child with
                // that element name.
                XmlNode objNode = node.SelectSingleNode(ticketElementName);
                objProperty.SetValue(obj, GetInnerTextNoConcatenation(objNode), null);
            }
        }

        /// <summary>
        /// Returns text only when the node has exactly one child and that child is a text node. For
        /// example, &lt;A&gt;12&lt;/A&gt; gives "12", while
        /// &lt;A&gt;&lt;B&gt;1&lt;/B&gt;&lt;/A&gt;, an empty &lt;A/&gt; or a null node gives "".
        /// CDATA content is not a Text node, so it also gives "".
        /// </summary>
        private static string GetInnerTextNoConcatenation(XmlNode node)
        {
            return (node != null && node.HasChildNodes && node.ChildNodes.Count == 1 && node.ChildNodes[0].NodeType == XmlNodeType.Text) ? node.InnerText : string.Empty; 
        }

        /// <summary>
        /// This and the next three checks look only at attributes declared directly on the member,
        /// because inherit is false.
        /// </summary>
        private static bool IsRescanElement(MemberInfo member) {
            return member.IsDefined(typeof(RescanTicketElement), false);
        }

        private static bool IsMyScanElement(MemberInfo member) {
            return member.IsDefined(typeof(MyScanTicketElement), false);
        }

        private static bool IsFenratroMyScanElement(MemberInfo member) {
            return member.IsDefined(typeof(FenratroMyScanTicketElement), false);
        }

        private static bool IsPOSElement(MemberInfo member) {
            return member.IsDefined(typeof(POSTicketElement), false);
        }

        /// <summary>
        /// Decides whether a property takes part for ticketType. NotSerialized always excludes it,
        /// and GenericTicket includes everything else. Each specific type includes only properties
        /// carrying its own marker attribute. For example, a property marked for both MyScan and
        /// POS is used for those two types and skipped for RescanTicket.
        /// </summary>
        private static bool SkipElement(PropertyInfo pi, TicketType ticketType)
        {
            if (pi.IsDefined(typeof(NotSerialized), false)) {
                return true;
            }

            if (ticketType == TicketType.GenericTicket) {
                return false;
            }

            bool isRescanElement = IsRescanElement(pi);
            bool isMyScanElement = IsMyScanElement(pi);
            bool isPOSElement = IsPOSElement(pi);
            bool isFenratroMyScanElement = IsFenratroMyScanElement(pi);

            // Starting at true means an unmarked property is excluded from every specific ticket
            // type.
            bool ret = true;

            if (isRescanElement && ticketType == TicketType.RescanTicket) {
                ret = false;
            }

            if (isMyScanElement && ticketType == TicketType.MyScanTicket) {
                ret = false;
            }

            if (isPOSElement && ticketType == TicketType.POSTicket) {
                ret = false;
            }

            if (isFenratroMyScanElement && ticketType == TicketType.FenratroMyScanTicket) {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Writes one element named after the object's type, with one child per kept property,
        /// using ToString for the value. Empty values are left out unless
        /// DebugWriteDefaultWhenEmpty is set.
        /// </summary>
        private void WriteTicketPropertyCollection(XmlWriter writer, object o, TicketType ticketType)
        {
            writer.WriteStartElement(GetTicketElementName(o.GetType(), ticketType));
            PropertyInfo[] headerProperties = o.GetType().GetProperties();
            foreach (PropertyInfo headerProperty in headerProperties)
            {
                if (SkipElement(headerProperty, ticketType)) {
                    continue;
                }

                string valueToWrite = string.Empty;
                object valueFromProperty = headerProperty.GetValue(o, null);
                // A value whose ToString returns "" counts as empty, the same as null.
                if (valueFromProperty == null || string.IsNullOrEmpty(valueFromProperty.ToString()))
                {
                    if (!DebugWriteDefaultWhenEmpty) {
                        continue;
                    }

                    // A placeholder written only in debug mode so that every kept property shows
                    // up in the output.
                    valueToWrite = "0";
                }
                else
                {
                    valueToWrite = valueFromProperty.ToString();
                }

                writer.WriteStartElement(GetTicketElementName(headerProperty, ticketType));
                writer.WriteString(valueToWrite);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes plain generic XML to the file, with no transform.
        /// </summary>
        public void WriteExternalTicket(ExternalTicket ticket, string filePath)
        {
            WriteExternalTicket(ticket, filePath, TicketType.GenericTicket);
        }

        /// <summary>
        /// Returns the ticket as XML, optionally passed through an XSLT file. A path that is empty
        /// or does not exist gives the untransformed XML without error. The result is a new stream
        /// at position 0 that the caller must dispose.
        /// </summary>
        public MemoryStream WriteExternalTicket(ExternalTicket ticket, TicketType ticketType, string xslPath)
        {
            if (string.IsNullOrEmpty(xslPath) || !File.Exists(xslPath))
            {
                return WriteExternalTicket(ticket, ticketType);
            }

            // The intermediate XML stream and the stylesheet stream are both disposed once the
            // transform has run.
            using (MemoryStream msTicket = WriteExternalTicket(ticket, ticketType))
            using (FileStream xslStream = new FileStream(xslPath, FileMode.Open, FileAccess.Read))
            {
                string sTicketTransformed = VELRENIA.Xml.Xsl.XsltUtil.TransformXml(msTicket, xslStream);

                // Encoding.GetBytes emits no byte order mark, so the transformed output starts
                // directly with its content.
                byte[] arr = System.Text.Encoding.UTF8.GetBytes(sTicketTransformed);
                MemoryStream ms = new MemoryStream();
                ms.Write(arr, 0, arr.Length);
                ms.Position = 0;

                return ms;
            }
        }

        /// <summary>
        /// The XML is written into a temporary stream, which its using block disposes. The bytes
        /// are therefore copied into a separate stream that is returned at position 0.
        /// </summary>
        public MemoryStream WriteExternalTicket(ExternalTicket ticket, TicketType ticketType)
        {
            XmlWriterSettings settings = BuildXmlWriterSettings();

            MemoryStream streamResult = new MemoryStream();
            using (MemoryStream nonFormattedTicket = new MemoryStream())
            using (XmlWriter writer = XmlWriter.Create(nonFormattedTicket, settings))
            {
                WriteExternalTicket(ticket, ticketType, writer);
                // The XmlWriter buffers output, so it is flushed before the temporary stream's
                // bytes are copied.
                writer.Flush();
                nonFormattedTicket.WriteTo(streamResult);
                streamResult.Position = 0;
            }
            return streamResult;
        }

        public void WriteExternalTicket(ExternalTicket ticket, string filePath, TicketType ticketType)
        {
            WriteExternalTicket(ticket, filePath, ticketType, string.Empty);
        }

        /// <summary>
        /// With an existing stylesheet, the XML is built in memory, transformed, and the resulting
        /// text is written to filePath. Otherwise the XML is written to the file directly. Either
        /// way an existing file is overwritten.
        /// </summary>
        public void WriteExternalTicket(ExternalTicket ticket, string filePath, TicketType ticketType, string xslPath)
        {
            if (!string.IsNullOrEmpty(xslPath) && File.Exists(xslPath)) {
                using (FileStream xslStream = new FileStream(xslPath, FileMode.Open, FileAccess.Read))
                using (MemoryStream msTicket = WriteExternalTicket(ticket, ticketType)) {
                    string sTicketTransformed = VELRENIA.Xml.Xsl.XsltUtil.TransformXml(msTicket, xslStream);

                    using (StreamWriter sw = new StreamWriter(filePath)) {
                        sw.Write(sTicketTransformed);
                        // Returning inside the using blocks disposes the writer and both streams
                        // and skips the plain XML write below.
                        return;
                    }
                }
            }

            XmlWriterSettings settings = BuildXmlWriterSettings();

            using (XmlWriter writer = XmlWriter.Create(filePath, settings)) {
                WriteExternalTicket(ticket, ticketType, writer);
            }
        }

        /// <summary>
        /// Indented output with CRLF line ends, each attribute on its own line, and the XML
        /// declaration kept. CheckCharacters is off so that characters invalid in XML are written
        /// instead of raising an error, and Replace normalizes line breaks inside text to CRLF.
        /// </summary>
        private static XmlWriterSettings BuildXmlWriterSettings()
        {
            XmlWriterSettings settings = new XmlWriterSettings
            {
                OmitXmlDeclaration = false,
                Encoding = Encoding.UTF8,
                CheckCharacters = false,
                Indent = true,
                NewLineOnAttributes = true,
                NewLineChars = "\r\n",
                NewLineHandling = NewLineHandling.Replace
            };

            return settings;
        }

        /// <summary>
        /// Writes the XML in the order the reader expects: root Document, DocumentVersion, the
        /// header section, an optional item group and the footer section.
        /// </summary>
        private void WriteExternalTicket(ExternalTicket ticket, TicketType ticketType, XmlWriter writer)
        {
            // Only takes effect when the writer is an XmlTextWriter; other writers take
            // indentation from their settings.
            if (writer is XmlTextWriter) {
                ((XmlTextWriter)writer).Formatting = Formatting.Indented;
            }

            writer.WriteStartDocument();
            writer.WriteStartElement("Document");
            // Declares the xsd and xsi namespace prefixes on the root element.
            writer.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
            writer.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");

            writer.WriteStartElement("DocumentVersion");
            // Always writes version "1", which IsValidDocumentVersion accepts.
            writer.WriteString("1");
            writer.WriteEndElement();

            WriteTicketPropertyCollection(writer, ticket.Header, ticketType);
            // With no items the group element is left out entirely. GetExternalTicket treats a
            // missing group as empty, so the ticket still reads back.
            if (ticket.ItemGroup.Count > 0)
            {
                // The group element's name comes from the ItemGroup property of ExternalTicket, so
                // a rescan ticket gets that property's old name.
                writer.WriteStartElement(GetTicketElementName(typeof(ExternalTicket).GetProperty("ItemGroup"), ticketType));
                foreach (var item in ticket.ItemGroup)
                {
                    WriteTicketPropertyCollection(writer, item, ticketType);
                }
                writer.WriteEndElement();
            }

            WriteTicketPropertyCollection(writer, ticket.Footer, ticketType);

            writer.WriteEndElement();
            writer.WriteEndDocument();
        }

        public void WriteExternalTicket(ExternalTicket ticket, string filePath, TicketType ticketType, FileFormat fileFormat)
        {
            WriteExternalTicket(ticket, filePath, ticketType, fileFormat, CSVConvertOptions.None);
        }

        /// <summary>
        /// Picks the writer by format. Unknown writes nothing and does not throw, and XML ignores
        /// csvConvertOptions.
        /// </summary>
        public void WriteExternalTicket(ExternalTicket ticket, string filePath, TicketType ticketType, FileFormat fileFormat, CSVConvertOptions csvConvertOptions)
        {
            switch (fileFormat)
            {
                case FileFormat.CSV:
                    WriteExternalTicketToCSV(ticket, filePath, csvConvertOptions);
                    return;
                case FileFormat.CSVCompact:
                    WriteExternalTicketToCompactCSV(ticket, filePath, csvConvertOptions);
                    return;
                case FileFormat.XML:
                    WriteExternalTicket(ticket, filePath, ticketType);
                    return;
            }
        }
        /// <summary>
        /// Builds the 33-column table, then replaces any existing file with its CSV text.
        /// </summary>
        private void WriteExternalTicketToCSV(ExternalTicket ticket, string filePath, CSVConvertOptions convertOptions)
        {
            DataTable ticketDataTable = ConvertExternalTicketToDataTable(ticket, convertOptions);

            if (ticketDataTable != null)
            {
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }

                using (StreamWriter lWriter = File.CreateText(filePath))
                {
                    WriteDataTableToCSV(ticketDataTable, lWriter);
                    lWriter.Close();
                }
            }
        }

        /// <summary>
        /// Builds the full 33-column table first, then narrows each row to the 23 compact columns
        /// before writing.
        /// </summary>
        private void WriteExternalTicketToCompactCSV(ExternalTicket ticket, string filePath, CSVConvertOptions convertOptions)
        {
            DataTable ticketDataTable33 = ConvertExternalTicketToDataTable(ticket, convertOptions);

            if (ticketDataTable33 != null)
            {
                DataTable ticketDataTable23 = ConvertDataTable33ToDataTable23(ticketDataTable33);

                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }

                using (StreamWriter lWriter = File.CreateText(filePath))
                {
                    WriteDataTableToCSV(ticketDataTable23, lWriter);
                    lWriter.Close();
                }
            }
        }

        /// <summary>
        /// Writes one line per row, with fields joined by commas and written with ToString, so a
        /// DBNull becomes an empty field. For example, a field holding a"b is written as "a""b",
        /// and one holding 1,5 as "1,5". Lines end with the writer's NewLine.
        /// </summary>
        public static void WriteDataTableToCSV(DataTable dataTable, StreamWriter lWriter)
        {
            foreach (DataRow dr in dataTable.Rows)
            {
                int arrLen = dr.ItemArray.Length;
                string[] lineItems = new String[arrLen];

                for (int i = 0; i < arrLen; i++)
                {
                    lineItems[i] = dr[i].ToString();
                    // a value that holds a comma or a quote is quoted, with its quotes doubled
                    if (lineItems[i].IndexOfAny(new[] { ',', '"' }) >= 0)
                        lineItems[i] = "\"" + lineItems[i].Replace("\"", "\"\"") + "\"";
                }

                lWriter.WriteLine(String.Join(",", lineItems));
            }
        }

        /// <summary>
        /// Reads the stream line by line and splits each line with a TextFieldParser on
        /// separatorCharacter, keeping whitespace and honouring quoted fields within that line. An
        /// empty line becomes a single empty field. The number of columns comes from the first row,
        /// and every row is added to the table. The reader disposes the stream when done.
        /// </summary>
        public DataTable GetDataTableFromCSV(Stream stream, char separatorCharacter, CSVConvertOptions convertOptions)
        {
            validationResult = null;
            DataTable dt = new DataTable();
            List<string[]> txtTicket = new List<string[]>();

            using (StreamReader lReader = new StreamReader(stream))
            {
                string currentLine;
                string[] lineItems;
                bool checkFirstLine = true;

                while ((currentLine = lReader.ReadLine()) != null)
                {
                    if (checkFirstLine)
                    {
                        // Only the first line is tested. For "<?xml version=...", the characters
                        // at indexes 2 to 4 are "xml", so the method returns an empty table with
                        // no columns.
                        checkFirstLine = false;
                        // Stop this method if a ticket with XML format is detected.
                        if (currentLine.Length > 5 && currentLine.Substring(2, 3).ToUpper().Equals("XML"))
                            return dt;
                    }

                    // a quoted value may hold the separator
                    using (var parser = new TextFieldParser(new StringReader(currentLine)) { Delimiters = new[] { separatorCharacter.ToString() }, TrimWhiteSpace = false })
                        lineItems = parser.ReadFields() ?? new[] { currentLine };
                    // Check if line has correct length.
                    if ((convertOptions & CSVConvertOptions.ExpandTo33Columns) == CSVConvertOptions.ExpandTo33Columns)
                    {
                        // When expanding, only 23-field and 33-field rows pass. For example, a
                        // 32-field row throws with its raw line in the message.
                        if (lineItems.Length == TicketSerializer.CSV_COMPACT_COLUMN_COUNT)
                        {
                            // Widening here means every row in the resulting table is 33 columns
                            // wide.
                            lineItems = ConvertRow23ToRow33(lineItems);
                        }
                        else if (lineItems.Length != TicketSerializer.CSV_COLUMN_COUNT)
                        {
                            throw new Exception("Unknown ticket line with " + lineItems.Length.ToString() + " columns found." + "-line: " + currentLine);
                        }
                    }
                    txtTicket.Add(lineItems);

                }
            }

            // Add amount of columns to the table.
            for (int i = 0; i < txtTicket[0].Length; i++)
            {
                // Columns get automatic names, because only their positions are used later.
                dt.Columns.Add();
            }

            // Write all rows to the table.
            foreach (string[] item in txtTicket)
            {
                // A row shorter than the column count is padded with DBNull, while a longer row
                // makes Rows.Add throw.
                dt.Rows.Add(item);
            }

            return dt;
        }

        /// <summary>
        /// Defaults to widening compact rows, so a well-formed ticket comes back 33 columns wide.
        /// </summary>
        public DataTable GetDataTableFromCSV(Stream stream, char separatorCharacter) {
            return GetDataTableFromCSV(stream, separatorCharacter, CSVConvertOptions.ExpandTo33Columns);
        }

        /// <summary>
        /// Rebuilds a full row by putting an empty string at each position the compact layout
        /// lacks. For example, compact index 9 (the barcode) goes to full index 10, index 10 to 14,
        /// index 11 to 17, indexes 12 to 21 to 20 to 29, and index 22 (the timestamp) to 32.
        /// </summary>
        private static string[] ConvertRow23ToRow33(string[] str23)
        {
            string[] str33 = new string[CSV_COLUMN_COUNT];
            int i = 0;
            str33[i++] = str23[ 0]; 
            str33[i++] = str23[ 1];
            str33[i++] = str23[ 2];
            str33[i++] = str23[ 3];
            str33[i++] = str23[ 4];
            str33[i++] = str23[ 5];
            str33[i++] = str23[ 6];
            str33[i++] = str23[ 7];
            str33[i++] = str23[ 8];
            str33[i++] = string.Empty; // [ 9] PersonnelNumber = Not Supported in CSV Compact
            str33[i++] = str23[ 9]; 
            str33[i++] = string.Empty; // [11] ItemNumber = Not Supported in CSV Compact 
            str33[i++] = string.Empty; // [12] DepartmentNumber = Not Supported in CSV Compact 
            str33[i++] = string.Empty; // [13] Description = Not Supported in CSV Compact 
            str33[i++] = str23[10];
            str33[i++] = string.Empty; // [15] Discount = Not Supported in CSV Compact 
            str33[i++] = string.Empty; // [16] DiscountDescription = Not Supported in CSV Compact 
            str33[i++] = str23[11];
            str33[i++] = string.Empty; // [18] MarkdownAmount = Not Supported in CSV Compact 
            str33[i++] = string.Empty; // [19] AgeRestriction = Not Supported in CSV Compact 
            str33[i++] = str23[12];
            str33[i++] = str23[13];
            str33[i++] = str23[14];
            str33[i++] = str23[15];
            str33[i++] = str23[16];
            str33[i++] = str23[17];
            str33[i++] = str23[18];
            str33[i++] = str23[19];
            str33[i++] = str23[20];
            str33[i++] = str23[21];
            str33[i++] = string.Empty; // [30] LoyaltyPointBalance = Not Supported in CSV Compact
            str33[i++] = string.Empty; // [31] LoyaltyPointChange = Not Supported in CSV Compact
            str33[i++] = str23[22];
            return str33;
        }

        /// <summary>
        /// The reverse mapping of ConvertRow23ToRow33. The ten dropped columns are lost, so
        /// converting 33 to 23 and back leaves them empty.
        /// </summary>
        private static string[] ConvertRow33ToRow23(string[] str33)
        {
            string[] str23 = new string[CSV_COMPACT_COLUMN_COUNT];
            int i = 0;
            str23[i++] = str33[ 0]; 
            str23[i++] = str33[ 1];
            str23[i++] = str33[ 2];
            str23[i++] = str33[ 3];
            str23[i++] = str33[ 4];
            str23[i++] = str33[ 5];
            str23[i++] = str33[ 6];
            str23[i++] = str33[ 7];
            str23[i++] = str33[ 8];
            str23[i++] = str33[10];
            str23[i++] = str33[14];
            str23[i++] = str33[17];
            str23[i++] = str33[20];
            str23[i++] = str33[21];
            str23[i++] = str33[22];
            str23[i++] = str33[23];
            str23[i++] = str33[24];
            str23[i++] = str33[25];
            str23[i++] = str33[26];
            str23[i++] = str33[27];
            str23[i++] = str33[28];
            str23[i++] = str33[29];
            str23[i++] = str33[32];
            return str23;
        }

        public DataTable GetDataTableFromCSV(string filePath, char separatorCharacter) {
            return GetDataTableFromCSV(filePath, separatorCharacter, CSVConvertOptions.ExpandTo33Columns);
        }

        /// <summary>
        /// Opens the file and hands its underlying stream to the stream overload, which disposes
        /// it. Any failure is rethrown with the file path prefixed, and only the original message
        /// is kept.
        /// </summary>
        public DataTable GetDataTableFromCSV(string filePath, char separatorCharacter, CSVConvertOptions convertOptions)
        {
            try
            {
                using (var lReader = new StreamReader(filePath))
                {
                    return GetDataTableFromCSV(lReader.BaseStream, separatorCharacter, convertOptions);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error while reading CSV file " + filePath + ": " + ex.Message);
            }
        }

        public ExternalTicket GetExternalTicketFromCSV(string filePath)
        {
            using (Stream stream = new FileStream(filePath, FileMode.Open))
                return GetExternalTicketFromCSV(stream);
        }

        /// <summary>
        /// Always uses a comma and widens compact rows. A stream whose first line looks like XML
        /// gives an empty table, which the conversion below rejects as empty.
        /// </summary>
        public ExternalTicket GetExternalTicketFromCSV(Stream stream)
        {
            DataTable ticketDataTable = null;

            try {
                ticketDataTable = GetDataTableFromCSV(stream, ',');
            } catch (Exception ex) {
                throw new Exception("Error converting from CSV to DataTable: " + ex.Message);
            }

            return ConvertDataTableToExternalTicket(ticketDataTable);
        }

        /// <summary>
        /// Maps a 23-column or 33-column table back into an ExternalTicket. Row 0 must be the
        /// header, the last row the footer, and every row in between an item. For example, four
        /// rows give two items, and two rows give a ticket with no items. Column indexes depend on
        /// the width, and fields missing from the compact layout stay unset.
        /// </summary>
        public ExternalTicket ConvertDataTableToExternalTicket(DataTable ticketDataTable)
        {
            ExternalTicket ticket = new ExternalTicket();

            // Check if table is valid.
            if (ticketDataTable.Rows.Count <= 0)
            {
                throw new Exception("Error: empty DataTable.");
            }
            if (ticketDataTable.Rows.Count < 2)
            {
                throw new Exception("Error reading DataTable. At least 2 rows are expected.");
            }
            // Only the two widths produced by this class are accepted.
            if (ticketDataTable.Columns.Count != TicketSerializer.CSV_COMPACT_COLUMN_COUNT && ticketDataTable.Columns.Count != TicketSerializer.CSV_COLUMN_COUNT)
            {
                throw new Exception("Error reading DataTable. 23 or 33 columns are expected.");
            }

            // Header row.
            if (ticketDataTable.Rows[0][1].ToString().Trim() == "0" && ticketDataTable.Rows[0][6].ToString().Trim() == "0")
            {
                // The header is accepted only when both the type column (1) and the position
                // column (6) trim to "0", as ConvertExternalTicketToDataTable writes them.
                ticket.Header.Origin = ticketDataTable.Rows[0][0].ToString();
                ticket.Header.CreateDate = ticketDataTable.Rows[0][2].ToString();
                ticket.Header.StoreNumber = ticketDataTable.Rows[0][3].ToString();
                ticket.Header.ScannerWallNumber = ticketDataTable.Rows[0][4].ToString();
                ticket.Header.TransactionNumber = ticketDataTable.Rows[0][5].ToString();
                ticket.Header.PositionNumber = ticketDataTable.Rows[0][6].ToString();
                ticket.Header.SelfscannerNumber = ticketDataTable.Rows[0][7].ToString();
                ticket.Header.CardNumber = ticketDataTable.Rows[0][8].ToString();
                // The timestamp sits in the last column: 22 in the compact layout and 32 in the
                // full one. PersonnelNumber exists only in the full layout.
                if (ticketDataTable.Columns.Count == TicketSerializer.CSV_COMPACT_COLUMN_COUNT) {
                    ticket.Header.Timestamp = ticketDataTable.Rows[0][22].ToString();
                }

                if (ticketDataTable.Columns.Count == TicketSerializer.CSV_COLUMN_COUNT) {
                    ticket.Header.PersonnelNumber = ticketDataTable.Rows[0][9].ToString();
                    ticket.Header.Timestamp = ticketDataTable.Rows[0][32].ToString();
                }
            }
            else
            {
                throw new Exception("Error reading DataTable. Header row expected.");
            }

            // Item rows.
            for (int i = 1; i < ticketDataTable.Rows.Count - 1; i++)
            {
                // Any row between the first and last whose type column does not trim to "1" stops
                // the conversion.
                if (ticketDataTable.Rows[i][1].ToString().Trim() == "1")
                {
                    Item itm = new Item();
                    itm.Origin = ticketDataTable.Rows[i][0].ToString();
                    itm.PositionNumber = ticketDataTable.Rows[i][6].ToString();
                    if (ticketDataTable.Columns.Count == TicketSerializer.CSV_COMPACT_COLUMN_COUNT) {
                        // Compact item indexes follow ConvertRow33ToRow23: barcode 9, net price
                        // 10, historic per price 11, then scale item, rescan item and item
                        // property at 12 to 14.
                        itm.Barcode = ticketDataTable.Rows[i][9].ToString();
                        itm.NettoPrice = ticketDataTable.Rows[i][10].ToString();
                        itm.HistoricPerPrice = ticketDataTable.Rows[i][11].ToString();
                        itm.ScaleItem = ticketDataTable.Rows[i][12].ToString();
                        itm.RescanItem = ticketDataTable.Rows[i][13].ToString();
                        itm.ItemProperty = ticketDataTable.Rows[i][14].ToString();
                        itm.Timestamp = ticketDataTable.Rows[i][22].ToString();
                    }

                    if (ticketDataTable.Columns.Count == TicketSerializer.CSV_COLUMN_COUNT) {
                        itm.Barcode = ticketDataTable.Rows[i][10].ToString();
                        itm.ItemNumber = ticketDataTable.Rows[i][11].ToString();
                        itm.DepartmentNumber = ticketDataTable.Rows[i][12].ToString();
                        itm.Description = ticketDataTable.Rows[i][13].ToString();
                        itm.NettoPrice = ticketDataTable.Rows[i][14].ToString();
                        itm.Discount = ticketDataTable.Rows[i][15].ToString();
                        itm.DiscountDescription = ticketDataTable.Rows[i][16].ToString();
                        itm.HistoricPerPrice = ticketDataTable.Rows[i][17].ToString();
                        itm.MarkdownAmount = ticketDataTable.Rows[i][18].ToString();
                        itm.AgeRestriction = ticketDataTable.Rows[i][19].ToString();
                        itm.ScaleItem = ticketDataTable.Rows[i][20].ToString();
                        itm.RescanItem = ticketDataTable.Rows[i][21].ToString();
                        itm.ItemProperty = ticketDataTable.Rows[i][22].ToString();
                        itm.Timestamp = ticketDataTable.Rows[i][32].ToString();
                    }
                    ticket.ItemGroup.Add(itm);
                }
                else
                {
                    throw new Exception("Error reading DataTable. Item row expected.");
                }
            }

            // Footer row.
            int lastRow = ticketDataTable.Rows.Count - 1;
            if (ticketDataTable.Rows[lastRow][1].ToString().Trim() == "2")
            {
                ticket.Footer.Origin = ticketDataTable.Rows[lastRow][0].ToString();
                ticket.Footer.PositionNumber = ticketDataTable.Rows[lastRow][6].ToString();
                // Both footer fields come from column 6. This pairs with the
                // ReadPositionNumberAsTotalNumberOfItems write option, which puts NumberOfItems
                // there; without that option the value is "0".
                ticket.Footer.NumberOfItems = ticketDataTable.Rows[lastRow][6].ToString();
                if (ticketDataTable.Columns.Count == TicketSerializer.CSV_COMPACT_COLUMN_COUNT) {
                    // The compact footer fields sit at 15 to 21, which are full-layout columns 23
                    // to 29 shifted by the removed ones.
                    ticket.Footer.VoidedItems = ticketDataTable.Rows[lastRow][15].ToString();
                    ticket.Footer.PosNumber = ticketDataTable.Rows[lastRow][16].ToString();
                    ticket.Footer.PosTransactionNumber = ticketDataTable.Rows[lastRow][17].ToString();
                    ticket.Footer.Rescan = ticketDataTable.Rows[lastRow][18].ToString();
                    ticket.Footer.ErrorScans = ticketDataTable.Rows[lastRow][19].ToString();
                    ticket.Footer.TotalAmountSelfscan = ticketDataTable.Rows[lastRow][20].ToString();
                    ticket.Footer.TotalAmountPos = ticketDataTable.Rows[lastRow][21].ToString();
                    ticket.Footer.Timestamp = ticketDataTable.Rows[lastRow][22].ToString();
                }
                if (ticketDataTable.Columns.Count == TicketSerializer.CSV_COLUMN_COUNT) {
                    ticket.Footer.VoidedItems = ticketDataTable.Rows[lastRow][23].ToString();
                    ticket.Footer.PosNumber = ticketDataTable.Rows[lastRow][24].ToString();
                    ticket.Footer.PosTransactionNumber = ticketDataTable.Rows[lastRow][25].ToString();
                    ticket.Footer.Rescan = ticketDataTable.Rows[lastRow][26].ToString();
                    ticket.Footer.ErrorScans = ticketDataTable.Rows[lastRow][27].ToString();
                    ticket.Footer.TotalAmountSelfscan = ticketDataTable.Rows[lastRow][28].ToString();
                    ticket.Footer.TotalAmountPos = ticketDataTable.Rows[lastRow][29].ToString();
                    ticket.Footer.LoyaltyPointBalance = ticketDataTable.Rows[lastRow][30].ToString();
                    ticket.Footer.LoyaltyPointChange = ticketDataTable.Rows[lastRow][31].ToString();
                    ticket.Footer.Timestamp = ticketDataTable.Rows[lastRow][32].ToString();
                }
            }
            else
            {
                throw new Exception("Error reading DataTable. Footer row expected.");
            }

            return ticket;
        }

        public void SerializeTicket(Ticket ticket, Stream stream)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Always produces 33 columns: a header row, one row per item and a footer row. Item and
        /// footer rows repeat the header's create date, store, scanner wall, transaction and
        /// selfscanner numbers. Each row is padded with blanks so its type-specific fields land in
        /// the right columns. The header's own PositionNumber is not written; column 6 of the
        /// header row is always "0".
        /// </summary>
        public DataTable ConvertExternalTicketToDataTable(ExternalTicket ticket, CSVConvertOptions convertOptions)
        {
            DataTable dataTableResult = new DataTable();

            // Make table with the correct number of columns.
            for (int i = 0; i < TicketSerializer.CSV_COLUMN_COUNT; i++)
            {
                dataTableResult.Columns.Add();
            }

            // Header row.
            List<string> headerRow = new List<string>();
            headerRow.Add(ticket.Header.Origin);
            // The row type marker the readers check: "0" header, "1" item, "2" footer.
            headerRow.Add("0");
            headerRow.Add(ticket.Header.CreateDate);
            headerRow.Add(ticket.Header.StoreNumber);
            headerRow.Add(ticket.Header.ScannerWallNumber);
            headerRow.Add(ticket.Header.TransactionNumber);
            headerRow.Add("0");
            headerRow.Add(ticket.Header.SelfscannerNumber);
            headerRow.Add(ticket.Header.CardNumber);
            headerRow.Add(ticket.Header.PersonnelNumber);
            // Twenty-two blanks fill columns 10 to 31, so the timestamp lands in column 32.
            for (int i = 0; i < 22; i++){
                headerRow.Add(string.Empty);
            }
            headerRow.Add(ticket.Header.Timestamp);
            dataTableResult.Rows.Add(headerRow.ToArray());

            // Item rows.
            foreach (Item item in ticket.ItemGroup)
            {
                List<string> itemRow = new List<string>();
                itemRow.Add(item.Origin);
                itemRow.Add("1");
                itemRow.Add(ticket.Header.CreateDate);
                itemRow.Add(ticket.Header.StoreNumber);
                itemRow.Add(ticket.Header.ScannerWallNumber);
                itemRow.Add(ticket.Header.TransactionNumber);
                itemRow.Add(item.PositionNumber);
                itemRow.Add(ticket.Header.SelfscannerNumber);
                // The card and personnel columns (8 and 9) stay empty on item rows.
                itemRow.Add(string.Empty);
                itemRow.Add(string.Empty);
                itemRow.Add(item.Barcode);
                itemRow.Add(item.ItemNumber);
                itemRow.Add(item.DepartmentNumber);
                itemRow.Add(item.Description);
                itemRow.Add(item.NettoPrice);
                itemRow.Add(item.Discount);
                itemRow.Add(item.DiscountDescription);
                itemRow.Add(item.HistoricPerPrice);
                itemRow.Add(item.MarkdownAmount);
                itemRow.Add(item.AgeRestriction);
                itemRow.Add(item.ScaleItem);
                itemRow.Add(item.RescanItem);
                itemRow.Add(item.ItemProperty);
                // Nine blanks fill the footer-only columns 23 to 31.
                for (int i = 0; i < 9; i++)
                {
                    itemRow.Add(string.Empty);
                }
                itemRow.Add(item.Timestamp);
                dataTableResult.Rows.Add(itemRow.ToArray());
            }

            // Footer row.
            List<string> footerRow = new List<string>();
            footerRow.Add(ticket.Footer.Origin);
            footerRow.Add("2");
            footerRow.Add(ticket.Header.CreateDate);
            footerRow.Add(ticket.Header.StoreNumber);
            footerRow.Add(ticket.Header.ScannerWallNumber);
            footerRow.Add(ticket.Header.TransactionNumber);
            if ((convertOptions & CSVConvertOptions.ReadPositionNumberAsTotalNumberOfItems) == CSVConvertOptions.ReadPositionNumberAsTotalNumberOfItems) {
                footerRow.Add(ticket.Footer.NumberOfItems);
            } else {
                footerRow.Add("0");
            }
            footerRow.Add(ticket.Header.SelfscannerNumber);
            // Fifteen blanks fill columns 8 to 22, so VoidedItems lands in column 23 and the
            // timestamp in 32.
            for (int i = 0; i < 15; i++)
            {
                footerRow.Add(string.Empty);
            }
            footerRow.Add(ticket.Footer.VoidedItems);
            footerRow.Add(ticket.Footer.PosNumber);
            footerRow.Add(ticket.Footer.PosTransactionNumber);
            footerRow.Add(ticket.Footer.Rescan);
            footerRow.Add(ticket.Footer.ErrorScans);
            footerRow.Add(ticket.Footer.TotalAmountSelfscan);
            footerRow.Add(ticket.Footer.TotalAmountPos);
            footerRow.Add(ticket.Footer.LoyaltyPointBalance);
            footerRow.Add(ticket.Footer.LoyaltyPointChange);
            footerRow.Add(ticket.Footer.Timestamp);
            dataTableResult.Rows.Add(footerRow.ToArray());

            return dataTableResult;
        }

        /// <summary>
        /// XML is parsed into an ExternalTicket first, so the table always has the full 33-column
        /// layout. Any validation event stays in ValidationResult.
        /// </summary>
        public DataTable GetDataTableFromXML(Stream stream, TicketType ticketType, CSVConvertOptions convertOptions)
        {
            ExternalTicket ticket = GetExternalTicket(stream, ticketType);
            return ConvertExternalTicketToDataTable(ticket, convertOptions);
        }

        public DataTable GetDataTableFromXML(string path, TicketType ticketType, CSVConvertOptions convertOptions)
        {
            ExternalTicket ticket = GetExternalTicket(path, ticketType);
            return ConvertExternalTicketToDataTable(ticket, convertOptions);
        }

        /// <summary>
        /// Same as the ref overload, with the detected format discarded.
        /// </summary>
        public DataTable GetDataTable(string path, TicketType ticketType)
        {
            FileFormat foundFileFormat = FileFormat.Unknown;
            return GetDataTable(path, ticketType, ref foundFileFormat);
        }

        public DataTable GetDataTable(string path, TicketType ticketType, CSVConvertOptions convertOptions)
        {
            FileFormat foundFileFormat = FileFormat.Unknown;
            return GetDataTable(path, ticketType, ref foundFileFormat, convertOptions);
        }

        /// <summary>
        /// Reads the whole file as text, decides its format and returns the text re-encoded as
        /// UTF-8 in a stream at position 0. A first line containing exactly 22 commas means compact
        /// CSV (23 fields); any other count means full CSV. Commas inside quoted values are counted
        /// too.
        /// </summary>
        private MemoryStream BuildMemoryStreamFromFile(string path, ref FileFormat fileFormat)
        {
            string sFileToRead = string.Empty;
            using (StreamReader lReader = new StreamReader(path))
            {
                sFileToRead = lReader.ReadToEnd();
                lReader.Close();
            }

            fileFormat = FileFormat.Unknown;
            // Only a leading XML declaration marks XML, compared without regard to case. A
            // document that starts with whitespace or directly with <Document> is classed as CSV.
            if (sFileToRead.Substring(0, 4).ToUpper() == "<?XM")
            {
                fileFormat = FileFormat.XML;
            }
            else
            {
                string lLine = string.Empty;
                // The first line ends at the first CR or LF; with neither, the whole text counts
                // as one line.
                int lLineEndIndex = sFileToRead.IndexOfAny(new char[] { '\r', '\n' });
                if (lLineEndIndex >= 0)
                {
                    lLine = sFileToRead.Substring(0, lLineEndIndex);
                }
                else
                {
                    lLine = sFileToRead;
                }
                int commaCounter = 0;
                for (int i=0; i < lLine.Length; i++)
                {
                    if (lLine[i] == ',')
                        commaCounter++;
                }
                fileFormat = commaCounter == 22 ? FileFormat.CSVCompact : FileFormat.CSV;
            }

            // GetBytes adds no byte order mark, so readers of this stream see the text from its
            // first character.
            MemoryStream lStreamResult = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(sFileToRead));
            lStreamResult.Seek(0, SeekOrigin.Begin);
            return lStreamResult;
        }

        /// <summary>
        /// Uses the same detection as BuildMemoryStreamFromFile, applied to the first string only.
        /// Each string is written as its own line, and the bytes are then copied into a stream that
        /// outlives the disposed writer.
        /// </summary>
        private MemoryStream BuildMemoryStreamFromStrings(IEnumerable<string> ticketLines, ref FileFormat fileFormat)
        {
            fileFormat = FileFormat.Unknown;
            bool lFirstLine = true;
            MemoryStream lStreamResult = new MemoryStream();
            using (MemoryStream ss = new MemoryStream())
            using (StreamWriter lWriter = new StreamWriter(ss))
            {
                foreach (string str in ticketLines)
                {
                    if (lFirstLine)
                    {
                        if (str.Substring(0, 4).ToUpper() == "<?XM")
                        {
                            fileFormat = FileFormat.XML;
                        }
                        else
                        {
                            string lLine = string.Empty;
                            int lLineEndIndex = str.IndexOfAny(new char[] { '\r', '\n' });
                            if (lLineEndIndex >= 0)
                            {
                                lLine = str.Substring(0, lLineEndIndex);
                            }
                            else
                            {
                                lLine = str;
                            }
                            int commaCounter = 0;
                            for (int i=0; i < lLine.Length; i++)
                            {
                                if (lLine[i] == ',')
                                    commaCounter++;
                            }
                            fileFormat = commaCounter == 22 ? FileFormat.CSVCompact : FileFormat.CSV;
                        }
                        lFirstLine = false;
                    }
                    lWriter.WriteLine(str);
                }
                // The writer buffers its output, so it is flushed before the temporary stream's
                // bytes are copied.
                lWriter.Flush();
                ss.WriteTo(lStreamResult);
                lStreamResult.Seek(0, SeekOrigin.Begin);
            }
            return lStreamResult;
        }

        /// <summary>
        /// Routes the file to the XML or CSV table builder based on the detected format. CSV and
        /// compact CSV share the same reader, so with ExpandTo33Columns every result is 33 columns
        /// wide. Any error is rethrown with the path prefixed, keeping only its message, and the
        /// detected format is reported back through fileFormat.
        /// </summary>
        public DataTable GetDataTable(string path, TicketType ticketType, ref FileFormat fileFormat, CSVConvertOptions convertOptions)
        {
            DataTable dt = null;
            fileFormat = FileFormat.Unknown;
            try {
                using (MemoryStream lMemoryStream = BuildMemoryStreamFromFile(path, ref fileFormat)) {
                    lMemoryStream.Seek(0, SeekOrigin.Begin);

                    if (fileFormat == FileFormat.XML) {
                        dt = GetDataTableFromXML(lMemoryStream, ticketType, convertOptions);
                    } else if (fileFormat == FileFormat.CSV || fileFormat == FileFormat.CSVCompact) {
                        dt = GetDataTableFromCSV(lMemoryStream, ',', convertOptions);
                    } else {
                        throw new Exception("Unexpected FileFormat in file: " + path);
                    }
                }
            } catch (Exception ex) {
                throw new Exception("Error while reading file " + path + ": " + ex.Message);
            }

            return dt;
        }

        public DataTable GetDataTable(string path, TicketType ticketType, ref FileFormat fileFormat)
        {
            // Uses ExpandTo33Columns, so compact CSV files come back in the full layout.
            return GetDataTable(path, ticketType, ref fileFormat, CSVConvertOptions.ExpandTo33Columns);
        }

        /// <summary>
        /// Same routing as the file overload, for ticket lines already held in memory.
        /// </summary>
        public DataTable GetDataTable(IEnumerable<string> nTicketLines, TicketType ticketType, ref FileFormat fileFormat, CSVConvertOptions convertOptions)
        {
            DataTable dt = null;
            fileFormat = FileFormat.Unknown;
            try {
                using (MemoryStream lMemoryStream = BuildMemoryStreamFromStrings(nTicketLines, ref fileFormat)) {
                    lMemoryStream.Seek(0, SeekOrigin.Begin);

                    if (fileFormat == FileFormat.XML) {
                        dt = GetDataTableFromXML(lMemoryStream, ticketType, convertOptions);
                    } else if (fileFormat == FileFormat.CSV || fileFormat == FileFormat.CSVCompact) {
                        dt = GetDataTableFromCSV(lMemoryStream, ',', convertOptions);
                    } else {
                        throw new Exception("Unexpected FileFormat in ticket lines.");
                    }
                }
            } catch (Exception ex) {
                throw new Exception("Error while reading ticket lines: " + ex.Message);
            }

            return dt;
        }

        public List<string[]> GetListOfStringArrays(string path, TicketType ticketType, ref FileFormat fileFormat, CSVConvertOptions convertOptions)
        {
            return ConvertDataTableToListOfStringArrays(GetDataTable(path, ticketType, ref fileFormat, convertOptions));
        }

        public List<string[]> GetListOfStringArrays(IEnumerable<string> ticketLines, TicketType ticketType, ref FileFormat fileFormat, CSVConvertOptions convertOptions)
        {
            return ConvertDataTableToListOfStringArrays(GetDataTable(ticketLines, ticketType, ref fileFormat, convertOptions));
        }

        /// <summary>
        /// Copies each cell as a string; DBNull cells become "".
        /// </summary>
        public List<string[]> ConvertDataTableToListOfStringArrays(DataTable dt)
        {
            List<string[]> lListResult = new List<string[]>();

            foreach (DataRow dr in dt.Rows)
            {
                string[] lineItems = new String[dr.ItemArray.Length];

                for (int i = 0; i < dr.ItemArray.Length; i++)
                {
                    lineItems[i] = dr[i].ToString();
                }

                lListResult.Add(lineItems);
            }

            return lListResult;
        }

        /// <summary>
        /// Narrows every row to the compact layout. Each row is first copied into a 33-slot array
        /// and then mapped by ConvertRow33ToRow23, so a three-row table yields three 23-column
        /// rows.
        /// </summary>
        public DataTable ConvertDataTable33ToDataTable23(DataTable dt33)
        {
            DataTable dt23 = new DataTable();

            // Make table with the correct number of columns.
            for (int i = 0; i < TicketSerializer.CSV_COMPACT_COLUMN_COUNT; i++)
            {
                dt23.Columns.Add();
            }

            // Write all rows to the table.
            foreach (DataRow dr in dt33.Rows)
            {
                string[] str33 = new String[TicketSerializer.CSV_COLUMN_COUNT];

                for (int i = 0; i < dr.ItemArray.Length; i++)
                {
                    str33[i] = dr[i].ToString();
                }

                dt23.Rows.Add(ConvertRow33ToRow23(str33));
            }

            return dt23;
        }

        /// <summary>
        /// Like ConvertDataTableToExternalTicket, but only for the full layout: the first row must
        /// have 33 fields. The header check looks only at the type column, not the position column.
        /// </summary>
        public static ExternalTicket ConvertListOfStringArraysToExternalTicket(List<string[]> ls)
        {
            // Check number of rows exists.
            if (ls.Count <= 0)
            {
                throw new Exception("Error: empty list.");
            }
            if (ls.Count < 2)
            {
                throw new Exception("Error reading list. At least 2 rows are expected.");
            }

            // Check number of columns exists.
            if (ls[0].Length != TicketSerializer.CSV_COLUMN_COUNT)
            {
                throw new Exception("Error reading list. 33 columns are expected.");
            }

            ExternalTicket ticket = new ExternalTicket();

            // Header row.
            if (ls[0][1].ToString().Trim() == "0")
            {
                ticket.Header.Origin = ls[0][0].ToString();
                // Skip this column: 1
                ticket.Header.CreateDate = ls[0][2].ToString();
                ticket.Header.StoreNumber = ls[0][3].ToString();
                ticket.Header.ScannerWallNumber = ls[0][4].ToString();
                ticket.Header.TransactionNumber = ls[0][5].ToString();
                ticket.Header.PositionNumber = ls[0][6].ToString();
                ticket.Header.SelfscannerNumber = ls[0][7].ToString();
                ticket.Header.CardNumber = ls[0][8].ToString();
                ticket.Header.PersonnelNumber = ls[0][9].ToString();
                // Skip colunns 10 to 31.
                ticket.Header.Timestamp = ls[0][32].ToString();
            }
            else
            {
                throw new Exception("Error reading list. Header row expected.");
            }

            // Item rows.
            for (int i = 1; i < ls.Count - 1; i++)
            {
                if (ls[i][1].ToString().Trim() == "1")
                {
                    Item itm = new Item();
                    itm.Origin = ls[i][0].ToString();
                    // Skip this column: 1
                    // Skip this column: 2
                    // Skip this column: 3
                    // Skip this column: 4
                    // Skip this column: 5
                    itm.PositionNumber = ls[i][6].ToString();
                    // Skip this column: 7
                    // Skip this column: 8
                    // Skip this column: 9
                    itm.Barcode = ls[i][10].ToString();
                    itm.ItemNumber = ls[i][11].ToString();
                    itm.DepartmentNumber = ls[i][12].ToString();
                    itm.Description = ls[i][13].ToString();
                    itm.NettoPrice = ls[i][14].ToString();
                    itm.Discount = ls[i][15].ToString();
                    itm.DiscountDescription = ls[i][16].ToString();
                    itm.HistoricPerPrice = ls[i][17].ToString();
                    itm.MarkdownAmount = ls[i][18].ToString();
                    itm.AgeRestriction = ls[i][19].ToString();
                    itm.ScaleItem = ls[i][20].ToString();
                    itm.RescanItem = ls[i][21].ToString();
                    itm.ItemProperty = ls[i][22].ToString();
                    // Skip colunns 23 to 31.
                    itm.Timestamp = ls[i][32].ToString();
                    ticket.ItemGroup.Add(itm);
                }
                else
                {
                    throw new Exception("Error reading list. Item row expected.");
                }
            }

            // Footer row.
            int lastRow = ls.Count - 1;
            if (ls[lastRow][1].ToString().Trim() == "2")
            {
                ticket.Footer.Origin = ls[lastRow][0].ToString();
                ticket.Footer.PositionNumber = ls[lastRow][6].ToString();
                ticket.Footer.NumberOfItems = ls[lastRow][6].ToString();
                // The index is the compact column count, 23, which in the full layout is the
                // VoidedItems column.
                ticket.Footer.VoidedItems = ls[lastRow][TicketSerializer.CSV_COMPACT_COLUMN_COUNT].ToString();
                ticket.Footer.PosNumber = ls[lastRow][24].ToString();
                ticket.Footer.PosTransactionNumber = ls[lastRow][25].ToString();
                ticket.Footer.Rescan = ls[lastRow][26].ToString();
                ticket.Footer.ErrorScans = ls[lastRow][27].ToString();
                ticket.Footer.TotalAmountSelfscan = ls[lastRow][28].ToString();
                ticket.Footer.TotalAmountPos = ls[lastRow][29].ToString();
                ticket.Footer.LoyaltyPointBalance = ls[lastRow][30].ToString();
                ticket.Footer.LoyaltyPointChange = ls[lastRow][31].ToString();
                ticket.Footer.Timestamp = ls[lastRow][32].ToString();
            }
            else
            {
                throw new Exception("Error reading list. Footer row expected.");
            }

            return ticket;
        }

        /// <summary>
        /// Detects the file's format and parses it straight into an ExternalTicket. Any non-XML
        /// file goes to the CSV reader, which widens compact rows to 33. Unlike GetDataTable,
        /// errors are not wrapped.
        /// </summary>
        public ExternalTicket GetExternalTicket(string path, TicketType ticketType, ref FileFormat fileFormat)
        {
            ExternalTicket ticket = null;
            fileFormat = FileFormat.Unknown;
            
            using (MemoryStream lMemoryStream = BuildMemoryStreamFromFile(path, ref fileFormat))
            {
                lMemoryStream.Seek(0, SeekOrigin.Begin);
                if (fileFormat == FileFormat.XML)
                {
                    ticket = GetExternalTicket(lMemoryStream, ticketType);
                }
                else
                {
                    ticket = GetExternalTicketFromCSV(lMemoryStream);
                }
            }
            return ticket;
        }

        /// <summary>
        /// Exact ordinal match, so for example " 1" or "1.0" is rejected.
        /// </summary>
        private bool IsValidDocumentVersion(string documentVersion) {
            return string.Equals("1", documentVersion) || string.Equals("2", documentVersion);
        }
    }
}
