/*
 * Answers every receipt request without contacting any server: it logs the call and returns an
 * already completed error response.
 */
namespace Velrenia.MyScan.Core.Selfscan.DigitalReceipts
{
    using System.Threading.Tasks;
    using MyScan.Core.DigitalReceipts;
    using MyScan.Core.Logging;
    internal class DisconnectedDigitalReceiptService : IDigitalReceiptService
    {
        public Task<GetDigitalReceiptResponseData> GetAsync(string customerId, string receiptId)
        {
            LogService.Instance.Info("In DisconnectedDigitalReceiptService.GetAsync");
            return Task.FromResult(GetDigitalReceiptResponseData.CreateForError());
        }
    }
}
