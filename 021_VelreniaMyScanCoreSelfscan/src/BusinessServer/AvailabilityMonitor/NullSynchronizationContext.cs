/*
 * Synchronization context that always reports no synchronization needed, because the
 * IsSyncronizationNeeded setter discards what it is given and later reads still return false.
 */
using Velrenia.Selfscan.Processing;

namespace Velrenia.MyScan.Core.Selfscan.BusinessServer.AvailabilityMonitor
{
    internal class NullSynchronizationContext : IHybridSynchronizationContext
    {
        public bool IsSyncronizationNeeded
        {
            get { return false; }
            set { }
        }
    }
}
