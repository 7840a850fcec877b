/*
 * Passes byte arrays through unchanged. Serialize returns the same array instance it was given,
 * and Deserialize into byte[] copies the whole stream into a new array. Other types throw, as does
 * the non-generic Deserialize.
 */
using Velrenia.Serialization;
using System;
using System.IO;

namespace Velrenia.Rest.Serializers
{
    /// <summary>
    /// Serializer intended for handling binary content (like e.g. PDF).
    /// </summary>
    public class OctetStreamSerializer : ISerializer
    {
        public byte[] Serialize(object obj)
        {
            var value = obj as byte[];
            if (!(obj is byte[]))
            {
                throw new ArgumentException("Only byte[] is accepted as input");
            }

            return value;
        }

        public T Deserialize<T>(Stream content)
        {
            if (typeof(T) != typeof(byte[]))
            {
                throw new NotSupportedException("Only byte[] is accepted as output");
            }

            using (var memoryStream = new MemoryStream())
            {
                // Reads from the stream's current position to its end and leaves the stream open.
                content.CopyTo(memoryStream);
                return (T) (object) memoryStream.ToArray();
            }
        }

        public object Deserialize(Stream content, Type type)
        {
            throw new NotSupportedException();
        }
    }
}
