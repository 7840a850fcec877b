namespace Velrenia.Selfscan.DTO
{
    /// <summary>
    ///     A tag DTO consisting of binary data
    /// </summary>
    [System.Serializable]
    public sealed class TicketTagDTO
    {
        /// <summary>
        ///     Binary data for reading by peers
        /// </summary>
        public byte[] Value { get; set; }

        /// <summary>
        /// The tag under this tag
        /// </summary>
        public TicketTagDTO UnderlyingTag { get; set; }
    }
}
