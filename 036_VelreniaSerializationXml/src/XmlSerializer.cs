/*
 * Converts objects to and from XML with the .NET XmlSerializer, building a new framework
 * serializer for the given type on every call. Serialize writes into a memory stream and copies
 * its bytes out. Both Deserialize overloads read from a stream the caller supplies and forward
 * unknown-element notifications through HandleUnknownElement to the public UnknownElement event.
 */
using System;
using System.Xml.Serialization;
using System.IO;

namespace Velrenia.Serialization.Xml
{
    public class XmlSerializer : ISerializer
    {
        #region Events (1) 

        /// <summary>
        /// Raised only while deserializing, for XML elements the target type does not map;
        /// Serialize never raises it.
        /// </summary>
        public event XmlElementEventHandler UnknownElement;

        #endregion Events 

        #region Methods (3) 

        // Public Methods (3) 

        public byte[] Serialize(object obj)
        {
            // A null obj has no runtime type, so typeof(object) is used instead.
            Type type = (obj == null) ? typeof(object) : obj.GetType();
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(type);
            using (var stream = new MemoryStream())
            {
                serializer.Serialize(stream, obj);
                // Rewinds after writing; otherwise reading would start at the end and copy
                // nothing.
                stream.Position = 0;
                byte[] buffer = new byte[stream.Length];
                stream.Read(buffer, 0, (int)stream.Length);
                return buffer;
            }
        }

        public T Deserialize<T>(Stream content)
        {
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
            // Subscribes before Deserialize runs, because the event fires during reading.
            serializer.UnknownElement += new XmlElementEventHandler(HandleUnknownElement);
            return (T)serializer.Deserialize(content);
        }

        public object Deserialize(Stream content, Type type)
        {
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(type);
            serializer.UnknownElement += new XmlElementEventHandler(HandleUnknownElement);
            return (object)serializer.Deserialize(content);
        }

        #endregion Methods 

        #region Delegates and Events (1) 

        private void HandleUnknownElement(object sender, XmlElementEventArgs e)
        {
            // With no subscribers, unknown elements are silently ignored.
            if(UnknownElement != null)
                UnknownElement(sender, e);
        }

        #endregion Delegates and Events 
    }
}
