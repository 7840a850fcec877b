using System.Diagnostics.CodeAnalysis;

namespace Velrenia.MyScan.Core.MyPromo
{
    /// <summary>
    /// Type of event
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public enum EventType
    {
        /// <summary>
        /// All events
        /// </summary>
        All = 0,

        /// <summary>
        /// Event is triggered when screen saver screen is in use
        /// </summary>
        ScreenSaverScreen = 1
    }
}
