/*
 * Shopping trip with customer, price line, start time string and item definitions paired with
 * references.
 */
namespace Selfscan.DTO
{
    public sealed class ShoppingTripDTO
    {
        public string Id { get; set; }

        public string CustomerId { get; set; }

        public string PriceLine { get; set; }

        public string Started { get; set; }

        public ItemDefinitionByReferenceDTO[] Definitions { get; set; }
    }
}
