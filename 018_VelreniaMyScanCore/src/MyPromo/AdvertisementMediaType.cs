namespace Velrenia.MyScan.Core.MyPromo
{
    /// <summary>
    /// The type of advertisement.
    /// </summary>
    public enum AdvertisementMediaType
    {
        /// <summary>
        /// The advertisement is an audio.
        /// </summary>
        Audio = 0,

        /// <summary>
        /// The advertisement is an image.
        /// </summary>
        Image = 1,

        /// <summary>
        /// The advertisement is an video.
        /// </summary>
        Video = 2,

        /// <summary>
        /// The advertisement is a message.
        /// </summary>
        Message
    }
}
