/*
 * Returns one of two implementations of the receipt service interface: the two-argument overload
 * wraps the given server client and ILogService in a connected service, while the parameterless
 * overload needs neither.
 */
using Velrenia.MyScan.Core.DigitalReceipts;
using Velrenia.MyScan.Core.Logging;
using Velrenia.MyScan.Core.Selfscan.BusinessServer;

 

namespace Velrenia.MyScan.Core.Selfscan.DigitalReceipts
{
	public static class DigitalReceiptServiceFactory
	{
		/// <summary>
        /// Create DigitalReceiptService
        /// </summary>
        /// <param name="businessServerRestClient">BusinessServer Rest Client</param>
        /// <param name="ILogService">Log Service</param>
        /// <returns>IDigitalReceiptService</returns>
        public static IDigitalReceiptService Create(IBusinessServerRestClient businessServerRestClient, ILogService ILogService)
        {
            // Both arguments are passed on as given, with no null check here.
            return new DigitalReceiptService(businessServerRestClient, ILogService);
        }

        /// <summary>
        /// Create DigitalReceiptService
        /// </summary>
        /// <returns>DisconnectedDigitalReceiptService</returns>
        public static IDigitalReceiptService Create               


()
        {
            // Returns the same interface type, so callers need no other change to use this
            // overload.
            return new DisconnectedDigitalReceiptService();
        }
	}
}
