using Velrenia.MyScan.Core.MyPromo;

namespace Velrenia.MyScan.Mobile.ViewModels
{
    /// <summary>
    /// The advertisement to display: its media type, its address and, for a picture, its bytes.
    /// </summary>
    public class AdvertisementArgs
    {
        public byte[] MediaImage { get; set; }

        public string MediaUrl { get; set; }

        public AdvertisementMediaType MediaType { get; set; }
    }
}
