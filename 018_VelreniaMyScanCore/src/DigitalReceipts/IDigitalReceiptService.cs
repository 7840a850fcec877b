using System.Threading.Tasks;

namespace Velrenia.MyScan.Core.DigitalReceipts
{
    public interface IDigitalReceiptService
    {
        /// <summary>
        /// Retrieve a digital receipt.
        /// </summary>
        /// <param name="customerId">The ID of the customer that owns the receipt</param>
        /// <param name="receiptId">The ID of the receipt</param>
        /// <returns>Returns GetDigitalReceiptResponseData</returns>
        Task<GetDigitalReceiptResponseData> GetAsync(string customerId, string receiptId);
    }
}
