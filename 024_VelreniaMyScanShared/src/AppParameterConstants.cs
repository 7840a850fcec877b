namespace Velrenia.MyScan.Shared
{
    public class AppParameterConstants
    {
        /// <summary>
        /// Display of start screensaver after N-seconds of inactivity
        /// </summary>
        public const string StartScreenSaverTimeout = "STARTSCREENSAVERTIMEOUT";
    }
}
