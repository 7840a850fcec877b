namespace Velrenia.MyScan.Shared
{
    /// <summary>
    /// The kinds of device that <see cref="Session.MobileDeviceType"/> names; its default, 0, is none of them (a phone).
    /// </summary>
    public static class MobileDeviceType
    {
        public const int Core = 1;

        public const int Tile = 2;
    }
}
