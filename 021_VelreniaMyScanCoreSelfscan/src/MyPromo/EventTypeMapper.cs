/*
 * Translates a promotion EventType into the self-scan event used for media lookups. Only
 * ScreenSaverScreen is mapped, to EnterTimeout, and any other value, including EventType.All,
 * throws MyScanException.
 */
namespace Velrenia.MyScan.Core.Selfscan.MyPromo
{
    using System.Collections.Generic;
    using DataClassifications.Session;
    using MyScan.Core.Exceptions;
    using MyScan.Core.MyPromo;

    internal class EventTypeMapper
    {
        private static Dictionary<EventType, SelfScanEvents> _resultsDictionary = new Dictionary<EventType, SelfScanEvents>
        {
            {EventType.ScreenSaverScreen, SelfScanEvents.EnterTimeout}
        };

        internal static SelfScanEvents Map(EventType eventType)
        {
            if (!_resultsDictionary.TryGetValue(eventType, out var selfscanEvent))
                throw new MyScanException("Unrecognized Selfscan event!");
            return selfscanEvent;
        }
    }
}
