namespace Velrenia.Selfscan.DTO
{
    /// <summary>
    ///     Result of a ticket operations
    /// </summary>
    [System.Serializable]
    public class TicketResultDTO
    {
        /// <summary>
        ///     Result of the operation
        /// </summary>
        public string Result { get; set; }

        /// <summary>
        ///     Version of DTO Data returned from the backend. If returning DTO data to the backend, this must be the
        ///     same as in the outgoing data
        /// </summary>
        public int TicketInterfaceVersion { get; set; }

        /// <summary>
        ///     Ticket from the backend
        /// </summary>
        public TicketDTO Ticket { get; set; }
    }
}
