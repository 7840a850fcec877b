/*
 * Converts between Dictionary<string, string> and application/x-www-form-urlencoded text stored as
 * UTF-8 bytes. Any other type is rejected with an exception, and the non-generic Deserialize
 * always throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;

using Velrenia.Serialization;

namespace Velrenia.Rest.Serializers
{
    public class FormUrlEncodedSerializer : ISerializer
    {
        public T Deserialize<T>(Stream content)
        {
            if (typeof(T) != typeof(Dictionary<string, string>))
            {
                throw new NotSupportedException("Only Dictionary<string, string> is accepted as output");
            }

            // Disposing the reader also closes the content stream.
            using (var streamReader = new StreamReader(content))
            {
                // Segments without '=' end up under a null key and are dropped below. Repeated
                // keys come back joined by commas; for example, 'a=1&a=2' gives a → '1,2'.
                var queryString = HttpUtility.ParseQueryString(streamReader.ReadToEnd());
                var dict = new Dictionary<string, string>();
                foreach (var key in queryString.AllKeys)
                {
                    if (key == null)
                    {
                        continue;
                    }
                    dict.Add(key, queryString[key]);
                }

                return (T)(object)dict;
            }
        }

        public object Deserialize(Stream content, Type type)
        {
            throw new NotSupportedException();
        }

        public byte[] Serialize(object obj)
        {
            var value = obj as Dictionary<string, string>;
            if (value == null)
            {
                throw new ArgumentException("Only Dictionary<string, string> is accepted as input");
            }

            // Keys and values are URL-encoded; for example, {"a b": "c&d"} becomes 'a+b=c%26d'.
            // Pairs follow dictionary enumeration order, and an empty dictionary gives an empty
            // body.
            var str = string.Join("&", value.Select(x=>HttpUtility.UrlEncode(x.Key) + "=" + HttpUtility.UrlEncode(x.Value)));
            return System.Text.Encoding.UTF8.GetBytes(str);
        }
    }
}
