/*
 * Validates an XML file against an XSD supplied as a stream and returns the validation messages;
 * an empty list means no schema errors. The callback adds to a per-thread list that
 * ValidateXMLFile resets at the start of each call. The two therefore only work together on the
 * same thread during one call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace VELRENIA.General.VELRENIAXml
{
    public class MDCXMLValidator
    {
        /// <summary>
        /// ThreadStatic stops validations on different threads from sharing one list. On a given
        /// thread the field is null until ValidateXMLFile runs there.
        /// </summary>
        [ThreadStatic]
        static List<string> ValidationErrors;

        public static List<string> ValidateXMLFile(Stream XSDStream, FileInfo XMLDocument)
        {
            MDCXMLValidator.ValidationErrors = new List<string>();

            // File exist?
            if (!System.IO.File.Exists(XMLDocument.FullName))
            {
                // A missing file yields this single message, and neither the schema nor the
                // document is read.
                MDCXMLValidator.ValidationErrors.Add("File " + XMLDocument.FullName + " not found.");
                return MDCXMLValidator.ValidationErrors;
            }

            // Validate schema file
            using (XmlReader schemaReader = XmlReader.Create(XSDStream))
            {
                XmlSchemaSet schemaSet = new XmlSchemaSet();
                // An invalid XSD throws here instead of producing messages.
                schemaSet.Add(null, schemaReader);

                using (XmlTextReader xmlReader = new XmlTextReader(XMLDocument.FullName))
                {
                    xmlReader.XmlResolver = null;

                    // Validate the XML file against the XSD
                    XmlReaderSettings xmlReaderSettings = new XmlReaderSettings();
                    xmlReaderSettings.ValidationType = ValidationType.Schema;
                    xmlReaderSettings.Schemas = schemaSet;
                    xmlReaderSettings.ValidationEventHandler += new ValidationEventHandler(ValidationErrorEventHandler);
                    using (XmlReader xmlReaderSchema = XmlReader.Create(xmlReader, xmlReaderSettings))
                    {
                        // Reading to the end is what drives validation. Each schema error raises
                        // the handler instead of throwing, while malformed XML still throws from
                        // Read.
                        while (xmlReaderSchema.Read()) { }
                    }
                }
            }

            return MDCXMLValidator.ValidationErrors;
        }

        private static void ValidationErrorEventHandler(object sender, ValidationEventArgs args)
        {
            MDCXMLValidator.ValidationErrors.Add("Line " + args.Exception.LineNumber + ":" + args.Exception.LinePosition + ", " + args.Message);
        }

    }
}
