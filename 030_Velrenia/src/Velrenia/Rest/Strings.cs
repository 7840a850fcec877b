/*
 * Media-type and content-encoding names kept as plain constants for Content-Type and Accept
 * values. They are compared as exact strings wherever they are used as keys.
 */
namespace Velrenia.Rest
{
    public static class Strings
    {
        public const string AnyContent = "*/*";
        public const string ApplicationJsonContent = "application/json";
        public const string ApplicationXmlContent = "application/xml";
        public const string TextJsonContent = "text/json";
        public const string TextXmlContent = "text/xml";
        public const string TextPlainContent = "text/plain";
        public const string ApplicationOctetStreamContent = "application/octet-stream";
        public const string ApplicationBlueprintContent = "application/xml+blueprint";
        public const string ImageBmpContent = "image/bmp";
        public const string ImageGifContent = "image/gif";
        public const string ImageJpgContent = "image/jpeg";
        public const string ImagePngContent = "image/png";

        /// <summary>
        /// These are content-encoding tokens, not media types.
        /// </summary>
        public const string GZipContentEncoding = "gzip";
        public const string DeflateContentEncoding = "deflate";

        public const string TextHtmlContent = "text/html";
        public const string ApplicationJavascriptContent = "application/javascript";
        public const string TextJavascriptContent = "text/javascript";
        public const string ApplicationCssContent = "application/css";
        public const string TextCssContent = "text/css";

        /// <summary>
        /// The multipart strategy uses this as the Content-Type of the body part that carries the
        /// query string.
        /// </summary>
        public const string FormUrlEncodedContent = "application/x-www-form-urlencoded";
    }
}
