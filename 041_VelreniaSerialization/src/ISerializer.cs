using System;
using System.IO;

namespace Velrenia.Serialization
{
    /// <summary>
    /// Turns objects into bytes and streams back into objects for one content type.
    /// </summary>
    public interface ISerializer
    {
        byte[] Serialize(object obj);

        T Deserialize<T>(Stream content);

        object Deserialize(Stream content, Type type);
    }
}
