using System.Threading.Tasks;

namespace Velrenia.MyScan.Shared.Droid.Services
{
    /// <summary>
    /// Implement this interface, if you want to store and restore the current screen navigation state
    /// </summary>
    public interface IAppRecoveryService
    {
        /// <summary>
        /// On recover the last stored navigation state.
        /// </summary>
        /// <param name="isRescanScreenRecovered">Send this value as true, when navigating back to a processing view to emulate a processing
        /// flow back to a scan screen where the rescan got initiated. (e.g. a quantities screen, when rescanning a quantities barcode)</param>
        Task RecoverAppAsync(bool isRescanScreenRecovered = false);
    }
}
