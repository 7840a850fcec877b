/*
 * Tells whether the store's server can be reached. A hybrid ticket processor works offline while it
 * can't, marks it offline when a call fails, and has it check when the server is back.
 */
namespace Velrenia.ServerAvailabilityMonitor
{
    public interface IServerAvailabilityMonitor
    {
        /// <summary>
        /// Gets whether the server is online.
        /// </summary>
        bool ServerOnline { get; }

        /// <summary>
        /// Marks the server offline after a failed call.
        /// </summary>
        void SetServerOffline();

        /// <summary>
        /// Starts checking whether the server is online again.
        /// </summary>
        void StartOnlineCheck();
    }
}
