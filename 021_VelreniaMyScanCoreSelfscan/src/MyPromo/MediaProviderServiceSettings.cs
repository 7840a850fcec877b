/*
 * Immutable pair of default language and media URI path for BasketMediaProviderService. Both are
 * required: a null for either throws ArgumentNullException, while empty strings are accepted.
 */
namespace Velrenia.MyScan.Core.Selfscan.MyPromo
{
    using System;

    public sealed class MediaProviderServiceSettings
    {
        public MediaProviderServiceSettings(string defaultLanguage, string mediaUriPath)
        {
            DefaultLanguage = defaultLanguage ?? throw new ArgumentNullException(nameof(defaultLanguage));
            MediaUriPath = mediaUriPath ?? throw new ArgumentNullException(nameof(mediaUriPath));
        }

        public string DefaultLanguage { get; }

        public string MediaUriPath { get; }
    }
}
