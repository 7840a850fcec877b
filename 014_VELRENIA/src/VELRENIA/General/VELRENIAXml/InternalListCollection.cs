/*
 * Keeps a runtime working copy of customer lists and answers queries about what is currently
 * shown. It is built from a VELRENIAXmlListCollection read from disk, or from XML text or bytes,
 * and wraps each CustomerListObject in an InternalListObject. Each query first keeps the lists
 * whose Period.IsActive() is true, then asks each list to filter its content by the item's own
 * period and, for the active variants, by its Active flag. DeactivateContentWithIdentity and
 * ActivateListIdentity switch the Active flag of whole lists, keyed by a scanned barcode.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace VELRENIA.General.VELRENIAXml
{
    /// <summary>
    /// InternalListCollection
    /// </summary>
    public class InternalListCollection
    {
        /// <summary>
        /// InternalListCollection
        /// </summary>
        public InternalListCollection()
        {
            // The list is created before anything else because Lists has no setter: XmlSerializer
            // fills a get-only collection by adding to the existing instance, so it must not be
            // null.
            FLists = new List<InternalListObject>();
        }

        /// <summary>
        /// InternalListCollection
        /// </summary>
        /// <param name="lCollection"></param>
        public InternalListCollection(VELRENIAXmlListCollection lCollection): this()
        {
            // This constructor chains to the parameterless one so FLists exists first. lCollection
            // and its List must be non-null, or a NullReferenceException is thrown.
            foreach (CustomerListObject clo in lCollection.List)
            {
                FLists.Add(new InternalListObject(clo));
            }
        }

        /// <summary>
        /// The byte-stream methods share this serializer, so it is built once per process.
        /// </summary>
        private static XmlSerializer lSerializer = new XmlSerializer(typeof (InternalListCollection));
        private List<InternalListObject> FLists;

        /// <summary>
        /// Lists
        /// </summary>
        [XmlElement("Lists")]
        public List<InternalListObject> Lists
        {
            get { return this.FLists; }
        }

        /// <summary>
        /// ReadXMLFile
        /// </summary>
        /// <param name="nPath"></param>
        /// <returns></returns>
        public static InternalListCollection ReadXMLFile(string nPath)
        {
            try
            {
                // Failures from opening or deserializing the file, and from converting it, are
                // logged and become a null result instead of propagating.
                return new InternalListCollection(VELRENIAXmlListCollection.ReadXMLFile(nPath));
            }
            catch (Exception ex)
            {
                Log.Instance.WriteEntry("InternalListCollection.ReadXMLFile error parsing: " + ex.Message, LogVolume.Low);
                return null;
            }
        }

        public List<string> GetListNames()
        {
            List<string> retval = new List<string>();
            foreach (InternalListObject ilo in this.FLists)
            {
                retval.Add(ilo.Name);
            }
            return retval;
        }

        /// <summary>
        /// Clears the Active flag on every content item of each list that has a non-empty
        /// Identification. Lists without one keep their flags. Calling ActivateListIdentity
        /// afterwards leaves only the matched list's content active among identified lists.
        /// </summary>
        public void DeactivateContentWithIdentity()
        {
            foreach (InternalListObject ilo in FLists)
            {
                if (!string.IsNullOrEmpty(ilo.Identification))
                {
                    ilo.SetContentActivity(false);
                }
            }
        }

        /// <summary>
        /// Returns the first list whose Identification equals the barcode under ordinal,
        /// case-sensitive Equals, after setting all of its content active. Lists with a null
        /// Identification are skipped. When nothing matches it returns null and leaves every flag
        /// untouched.
        /// </summary>
        public InternalListObject ActivateListIdentity(string BarcodeScanned)
        {


            foreach (InternalListObject ilo in FLists)
            {
                if (ilo.Identification != null && ilo.Identification.Equals(BarcodeScanned))
                {
                    ilo.SetContentActivity(true);
                    return ilo;
                }
            }
            return null;
        }

        public List<InternalListObject> GetActiveLists()
        {
            List<InternalListObject> rl = new List<InternalListObject>();
            foreach (InternalListObject lco in FLists)
            {
                if (lco.Period.IsActive())
                {
                    rl.Add(lco);
                }
            }
            return rl;
        }

        /// <summary>
        /// An item is kept only when three checks pass: its list's period is active, its own period
        /// is active, and its Active flag is set.
        /// </summary>
        public List<InternalListContent> GetActiveListContents()
        {
            List<InternalListContent> rlc = new List<InternalListContent>();
            foreach (InternalListObject ilo in FLists)
            {
                if (ilo.Period.IsActive())
                {
                    rlc.AddRange(ilo.GetActiveListContent());
                }
            }
            return rlc;
        }
        public List<InternalListContent> GetSortedActiveListContents(ContentSortingMethod nSortingMethod)
        {
            List<InternalListContent> rlc = new List<InternalListContent>();
            foreach (InternalListObject ilo in FLists)
            {
                if (ilo.Period.IsActive())
                {
                    rlc.AddRange(ilo.GetActiveListContent());
                }
            }
            // List.Sort is not stable, so items that compare equal can end up in any order. Under
            // ContentSortingMethod.None every pair compares equal.
            rlc.Sort(delegate(InternalListContent a, InternalListContent b) { return InternalListContent.CompareContent(a, b, nSortingMethod);});
            return rlc;
        }
        /// <summary>
        /// Unlike GetActiveListContents, this ignores the Active flag. It still requires both the
        /// list period and the content period to be active.
        /// </summary>
        public List<InternalListContent> GetAllListContents()
        {
            List<InternalListContent> rlc = new List<InternalListContent>();
            foreach (InternalListObject ilo in FLists)
            {
                if (ilo.Period.IsActive())
                {
                    rlc.AddRange(ilo.GetAllListContent());
                }
            }
            return rlc;
        }

        /// <summary>
        /// Yields one string per active content item and uses "" for an item with no part of the
        /// requested type. The count therefore equals the number of active items.
        /// </summary>
        public List<string> GetActiveContentOfContentType(ContentType contenttype)
        {
            List<string> rsl = new List<string>();
            foreach (InternalListObject ilo in FLists)
            {
                if (ilo.Period.IsActive())
                {
                    rsl.AddRange(ilo.GetActiveContentOfType(contenttype));
                }
            }
            return rsl;
        }

#region Serialization

        public static InternalListCollection ConvertByteStreamToObject(byte[] nStream)
        {
            using (MemoryStream regstream = new MemoryStream(nStream))
            using (XmlTextReader reader = new XmlTextReader(regstream))
            {
                // Turns off resolution of external resources referenced by the XML. Unlike
                // CreateFromXml, this method lets any parse error propagate to the caller.
                reader.XmlResolver = null;
                return (InternalListCollection)lSerializer.Deserialize(reader);
            }
        }

        /// <summary>
        /// GenerateXMLString
        /// </summary>
        /// <returns></returns>
        public string GenerateXMLString()
        {
            // Each call builds a new serializer for the same type instead of using lSerializer.
            XmlSerializer ser = new XmlSerializer(typeof(InternalListCollection));
            try
            {
                using (TextWriter writer = new StringWriter())
                {
                    ser.Serialize(writer, this);
                    return writer.ToString();
                }
            }
            catch (Exception ex)
            {
                Log.Instance.WriteEntry("InternalListCollection.GenerateXMLString error parsing: " + ex.Message, LogVolume.Low);
                return null;
            }
        }

        /// <summary>
        /// CreateFromXml
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public static InternalListCollection CreateFromXml(string result)
        {
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(InternalListCollection));
                using (TextReader reader = new StringReader(result))
                {
                    return (InternalListCollection)ser.Deserialize(reader);
                }
            }
            catch (Exception ex)
            {
                Log.Instance.WriteEntry("InternalListCollection.CreateFromXml error parsing: " + ex.Message, LogVolume.Low);
                return null;
            }
        }

        /// <summary>
        /// Serialize a InternalListCollection to a MemoryStream
        /// </summary>
        /// <returns>
        /// Serialized MemoryStream of InternalListCollection
        /// </returns>
        public byte[] GetByteStream()
        {
            {
                byte[] buffer;
                using (MemoryStream regstream = new MemoryStream())
                {
                    // The serializer writes the whole document into the memory stream. The stream
                    // is then rewound and copied into an array of exactly its length.
                    lSerializer.Serialize(regstream, this);

                    buffer = new byte[regstream.Length];
                    regstream.Seek(0, System.IO.SeekOrigin.Begin);
                    regstream.Read(buffer, 0, (int)regstream.Length);
                }
                return buffer;
            }
        }
#endregion
    }

}
