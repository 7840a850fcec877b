/*
 * Names shared by the request strategies: the multipart boundary, the method-override and
 * secured-transfer header names, the Content-Type header name and a phrase for cookie logging.
 */
namespace Velrenia.Rest.Helpers
{
    internal static class Constants
    {
        public const string Boundarystring = "VELRENIAMultipartBoundary";
        public const string HttpMethodOverrideHeader = "X-Http-Method-Override";
        public const string SecuredParameterTransferHeader = "X-Secured-Parameter-Transfer";
        public const string ContentTypeHeader = "Content-Type";

        public const string AfterGettingResponse = "after getting the response";
    }
}
