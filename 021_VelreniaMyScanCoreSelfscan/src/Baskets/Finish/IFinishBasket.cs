/*
 * Ends a basket through an ITicketProcessor, given the id, version, ticket data and end
 * properties, and returns the end-of-ticket result. It also fetches a digital receipt by customer
 * id and receipt id.
 */
using Velrenia.Selfscan.Processing;
using Velrenia.ShoppingTripInfo.DTO;
using EndOfTicketResultDTO = global::Selfscan.DTO.EndOfTicketResultDTO;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.Finish
{
    interface IFinishBasket
    {
        EndOfTicketResultDTO Finish(string basketId,
                                    string basketVersion,
                                    TicketData ticketData,
                                    ShoppingTripEndPropertiesDTO shoppingTripEndProperties,
                                    ITicketProcessor ticketProcessor);

        ReceiptResultDto RetrieveDigitalReceipt(string customerId, string receiptId);
    }
}
