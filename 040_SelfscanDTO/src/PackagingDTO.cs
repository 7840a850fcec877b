/*
 * Packaging of an item: capacity, container reference, type and container descriptions. A capacity
 * of zero is left out of the XML.
 */
using System.ComponentModel;

namespace Selfscan.DTO
{
    public sealed class PackagingDTO
    {
        [DefaultValue(0)]
        public int Capacity { get; set; }

        public ItemReferenceDTO ContainerReference { get; set; }

        public string Type { get; set; }

        public ItemDescriptionDTO[] ContainerDescriptions { get; set; }
    }
}
