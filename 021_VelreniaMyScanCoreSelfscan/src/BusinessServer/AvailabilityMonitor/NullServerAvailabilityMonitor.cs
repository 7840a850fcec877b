/*
 * Server availability monitor that always reports the server online, because SetServerOffline and
 * StartOnlineCheck do nothing and ServerOnline is fixed at true.
 */
using Velrenia.ServerAvailabilityMonitor;

namespace Velrenia.MyScan.Core.Selfscan.BusinessServer.AvailabilityMonitor
{
    internal class NullServerAvailabilityMonitor : IServerAvailabilityMonitor
    {
        public bool ServerOnline => true;
        public void SetServerOffline()
        {
        }

        public void StartOnlineCheck() { }
    }
}
