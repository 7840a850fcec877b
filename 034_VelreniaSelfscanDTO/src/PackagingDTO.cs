namespace Velrenia.Selfscan.DTO
{
    /// <summary>
    ///     Packaging provided for an item
    /// </summary>
    [System.Serializable]
    public sealed class PackagingDTO
    {
        /// <summary>
        ///     Packaging type (free text)
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        ///     Packaging carry capacity (0..n items in a bag)
        /// </summary>
        public int Capacity { get; set; }

        /// <summary>
        ///     Barcode or product id of the container
        /// </summary>
        public ItemReferenceDTO ContainerReference { get; set; }

        /// <summary>
        ///     Clear text description of container
        /// </summary>
        public ItemDescriptionDTO[] ContainerDescriptions { get; set; }
    }
}
