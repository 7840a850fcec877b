/*
 * Contract for setting up a media provider, in blocking and Task-based forms with the same
 * parameters; card number and store id default to empty strings.
 */
using System.Threading.Tasks;

namespace Velrenia.MyScan.Core.Selfscan.MyPromo
{
    /// <summary>
    /// Defines the initialization of a MediaProvider service
    /// </summary>
    public interface IMediaProviderService
    {
        void InitializeMediaProvider(string language, bool isSystemAdvertisement, string cardNumber = "", string storeId = "");

        Task InitializeMediaProviderAsync(string language, bool isSystemAdvertisement, string cardNumber = "", string storeId = "");
    }
}
