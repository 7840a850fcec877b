namespace Velrenia.Selfscan.DTO
{
    /// <summary>
    /// Common result from a ticket processing operation
    /// </summary>
    [System.Serializable]
    public class TicketResponseDTO
    {
        /// <summary>
        /// Processing Result
        /// </summary>
        public string Result { get; set; }

        /// <summary>
        /// Updated Scan Entry information (if request included scan entry)
        /// </summary>
        public ScanEntryDTO ScanEntry { get; set; }

        /// <summary>
        /// Information about packaging options iff result was new packaging (ScanEntry has to be resent with selection)
        /// </summary>
        public PackagingDTO[] AvaliablePackagings { get; set; }

        /// <summary>
        /// Complete ticket
        /// </summary>
        public TicketDTO Ticket { get; set; }

        /// <summary>
        /// This is used as a container for additional information
        /// </summary>
        public AdditionalInformationDto AdditionalInformation { get; set; }
    }
}
