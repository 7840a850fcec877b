namespace Velrenia.MyScan.Core.MyPromo
{
    /// <summary>
    /// The media of an <see cref="Advertisement"/>.
    /// </summary>
    public sealed class AdvertisementMedia
    {
        public AdvertisementMedia(AdvertisementMediaType type, string uri, string message, string title)
        {
            Type = type;
            Uri = uri;
            Message = message;
            Title = title;
        }

        public AdvertisementMediaType Type { get; }

        public string Uri { get; }

        public string Message { get; }

        public string Title { get; }
    }
}
