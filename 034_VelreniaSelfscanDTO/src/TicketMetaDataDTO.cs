/*
 * Describes a ticket's session: start time, customer, store and language as plain strings, plus
 * attributes and an item capacity.
 */
namespace Velrenia.Selfscan.DTO
{
    [System.Serializable]
    public sealed class TicketMetaDataDTO
    {
        public string Started { get; set; }
        public string CustomerId { get; set; }
        public string StoreId { get; set; }
        public string Language { get; set; }
        public AttributeDTO[] Attributes { get; set; }
        
        public int ItemCapacity { get; set; }
    }
}
