/*
 * Pairs an item reference with an item definition.
 */
namespace Selfscan.DTO
{
    public sealed class ItemDefinitionByReferenceDTO
    {
        public ItemReferenceDTO Reference { get; set; }

        public ItemDefinitionDTO Definition { get; set; }
    }
}
