using System.Collections.Generic;

namespace Velrenia.Selfscan.Processing
{
    /// <summary>
    /// The answer of a processor to a scan entry: the result, the entry as the ticket holds it, the
    /// packagings to choose from when one is required, and further item information.
    /// </summary>
    public sealed class TicketResponse
    {
        /// <summary>
        /// Initializes a response without packagings and with empty item information.
        /// </summary>
        public TicketResponse(TicketResult result, ScanEntry scanEntry)
            : this(result, scanEntry, new Packaging[0], null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TicketResponse"/> class; missing item
        /// information becomes empty information.
        /// </summary>
        public TicketResponse(TicketResult result, ScanEntry scanEntry, IEnumerable<Packaging> availablePackagings, AdditionalInformation additionalInfo)
        {
            this.Result = result;
            this.ScanEntry = scanEntry;
            this.AvailablePackagings = new List<Packaging>(availablePackagings ?? new Packaging[0]).AsReadOnly();
            this.AdditionalInfo = additionalInfo ?? AdditionalInformation.Default();
        }

        public TicketResult Result { get; private set; }

        public ScanEntry ScanEntry { get; private set; }

        public IReadOnlyList<Packaging> AvailablePackagings { get; private set; }

        public AdditionalInformation AdditionalInfo { get; private set; }
    }
}
