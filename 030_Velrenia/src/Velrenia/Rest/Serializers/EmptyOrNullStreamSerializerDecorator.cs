using Velrenia.Serialization;
using System;
using System.IO;

namespace Velrenia.Rest.Serializers
{
    /// <summary>
    /// Wraps a serializer so that an empty or missing body reads as the default value
    /// and a null object writes as an empty body.
    /// </summary>
    public class EmptyOrNullStreamSerializerDecorator : ISerializer
    {
        private readonly ISerializer _serializer;

        public EmptyOrNullStreamSerializerDecorator(ISerializer serializer)
        {
            _serializer = serializer ?? throw new ArgumentNullException(nameof(serializer));
        }

        public byte[] Serialize(object obj)
        {
            return obj == null ? new byte[0] : _serializer.Serialize(obj);
        }

        public T Deserialize<T>(Stream content)
        {
            return IsEmptyOrNull(content) ? default(T) : _serializer.Deserialize<T>(content);
        }

        public object Deserialize(Stream content, Type type)
        {
            return IsEmptyOrNull(content) ? null : _serializer.Deserialize(content, type);
        }

        private static bool IsEmptyOrNull(Stream content)
        {
            return content == null || (content.CanSeek && content.Position >= content.Length);
        }
    }
}
