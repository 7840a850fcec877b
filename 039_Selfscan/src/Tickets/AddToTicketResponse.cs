/*
 * Pairs the outcome of adding a scan to a ticket with the scan record that the operation affected.
 */
namespace Selfscan.Tickets
{    
    public sealed class AddToTicketResponse
    {
        public AddToTicketResponse(AddToTicketResult result, ScanRecord updatedRecord)
        {
            Result = result;
            AffectedRecord = updatedRecord;
        }

        public AddToTicketResult Result { get; private set; }

        public ScanRecord AffectedRecord { get; private set; }
    }
}
