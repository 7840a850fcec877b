using Selfscan.Extensions;

namespace Velrenia.MyScan.Core.Selfscan.MyPromo
{
    public static partial class AdvertisementsUtils
    {
        /// <summary>
        /// The info types that the media providers ask the advertisement mapping for: images, videos
        /// and sounds. The media XML provider answers nothing unless one of them is asked for.
        /// </summary>
        public static InfoType[] CreateInfoTypesForMedia()
        {
            return new[] { InfoType.FullScreenImage, InfoType.FullScreenVideo, InfoType.AdvertisementAudio };
        }
    }
}
