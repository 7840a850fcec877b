/*
 * Turns objects into UTF-8 JSON bytes and reads JSON from a stream back into a requested type,
 * both through Newtonsoft.Json.
 */
using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace Velrenia.Serialization.Json {
    public class JsonSerializer : ISerializer {

        public byte[] Serialize(Object obj) => 
            Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(obj));

        public T Deserialize<T>(Stream content) {
            // Disposing the reader also closes the caller's stream, so the stream cannot be read
            // again afterward.
            using var reader = new StreamReader(content);
            var serialized = reader.ReadToEnd();
            return JsonConvert.DeserializeObject<T>(serialized);
        }

        public Object Deserialize(Stream content, Type type) {
            using var reader = new StreamReader(content);
            var serialized = reader.ReadToEnd();
            return JsonConvert.DeserializeObject(serialized, type);
        }
    }
}
