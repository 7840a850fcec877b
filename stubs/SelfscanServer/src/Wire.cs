/*
 * Part of the stand-in for the store's self-scan server: reads request bodies and writes answers the
 * way the app's RestClient (030) expects them: JSON through 004's JsonSerializer, XML through 036's
 * XmlSerializer, and always a Content-Type and a body.
 */
using System.IO;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Velrenia.Serialization;
using Velrenia.Serialization.Json;
using Velrenia.Serialization.Xml;

namespace SelfscanServer
{
    public static class Wire
    {
        private static readonly ISerializer _json = new JsonSerializer();
        private static readonly ISerializer _xml = new XmlSerializer();

        /// <summary>
        /// Reads the body into memory first: the serializer reads synchronously, which the server
        /// doesn't allow on the request stream.
        /// </summary>
        public static async Task<T> ReadAsync<T>(HttpRequest request)
        {
            var body = new MemoryStream();
            await request.Body.CopyToAsync(body);
            body.Position = 0;
            return _json.Deserialize<T>(body);
        }

        /// <summary>
        /// Gets a number from the query; a missing or malformed one is -1, which no index or quantity is.
        /// </summary>
        public static int GetInt(HttpRequest request, string name)
        {
            return int.TryParse(request.Query[name], out var value) ? value : -1;
        }

        public static IResult Json(object value)
        {
            return Results.Bytes(_json.Serialize(value), "application/json");
        }

        public static IResult Xml(object value)
        {
            return Results.Bytes(_xml.Serialize(value), "application/xml");
        }
    }
}
