/*
 * Builds an app engine for a store, reporting success as a bool.
 */
using Velrenia.MyScan.Mobile.Models;
using System.Threading.Tasks;

namespace Velrenia.MyScan.Mobile
{
    public interface IMobileAppEngineFactory
    {
        Task<bool> TryCreateAppEngineAsync(StoreData store);
    }
}
