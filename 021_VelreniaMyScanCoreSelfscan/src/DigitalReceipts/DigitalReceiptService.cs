/*
 * Fetches one digital receipt from the business server for a customer and receipt id and wraps it
 * in a response object. The blocking REST call runs on the thread pool through Task.Run. A false
 * result, a null reply or an exception becomes an error response rather than a faulted task, and
 * exceptions are logged first.
 */
namespace Velrenia.MyScan.Core.Selfscan.DigitalReceipts
{
    using System;
    using System.Threading.Tasks;
    using MyScan.Core.DigitalReceipts;
    using Velrenia.MyScan.Core.Selfscan.BusinessServer;
    using MyScan.Core.Logging;

    internal class DigitalReceiptService : IDigitalReceiptService
    {
        private readonly IBusinessServerRestClient _businessServerRestClient;
        private readonly ILogService _logService;

        public DigitalReceiptService(IBusinessServerRestClient businessServerRestClient, ILogService logService)
        {
            _businessServerRestClient = businessServerRestClient ?? throw new ArgumentNullException(nameof(businessServerRestClient));
            _logService = logService ?? throw new ArgumentNullException(nameof(logService));
        }

        public Task<GetDigitalReceiptResponseData> GetAsync(string customerId, string receiptId)
        {
            return Task.Run(() =>
            {
                GetDigitalReceiptResponseData getDigitalReceiptResponseData;
                try
                {
                    var receiptResultDto = _businessServerRestClient.GetDigitalReceipt(customerId, receiptId);
                    // The lifted comparison sends a null reply, a null Result and a false Result
                    // all to the error branch.
                    if (receiptResultDto?.Result == true)
                    {
                        // A successful reply with no Receipt still counts as success, and the
                        // receipt is created with null data.
                        var digitalReceipt = new DigitalReceipt(customerId, receiptId, receiptResultDto.Receipt?.ReceiptData);
                        getDigitalReceiptResponseData = GetDigitalReceiptResponseData.CreateForSuccess(digitalReceipt);
                    }
                    else
                    {
                        getDigitalReceiptResponseData = GetDigitalReceiptResponseData.CreateForError();
                    }
                }
                catch (Exception exc)
                {
                    _logService.Error($"Error executing DigitalReceiptService.GetAsync: ", exc);
                    getDigitalReceiptResponseData = GetDigitalReceiptResponseData.CreateForError();
                }

                return getDigitalReceiptResponseData;
            });


        }
    }
}
