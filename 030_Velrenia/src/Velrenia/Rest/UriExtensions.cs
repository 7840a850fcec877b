namespace Velrenia.Rest
{
    using System;

    /// <summary>
    /// Provide some extensions for Uri object.
    /// </summary>
    public static class UriExtensions
    {
        #region Public Methods and Operators

        /// <summary>
        /// Combines a base Uri with a other Uri.
        /// </summary>
        /// <param name="baseUri">The base Uri.</param>
        /// <param name="relativePath">This Uri is appended to de base Uri.</param>
        /// <returns>The base Uri and the added Uri.</returns>
        public static Uri Combine(this Uri baseUri, string relativePath)
        {
            if (baseUri == null)
            {
                throw new ArgumentNullException("baseUri");
            }

            var newUri = baseUri;

            if (!String.IsNullOrEmpty(relativePath))
            {
                var baseUriString = baseUri.OriginalString;

                if (!baseUriString.EndsWith("/"))
                {
                    baseUriString += "/";
                }

                newUri = new Uri(new Uri(baseUriString), relativePath);
            }

            return newUri;
        }

        #endregion
    }
}
