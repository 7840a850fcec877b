namespace Velrenia.Selfscan.DTO
{
    /// <summary>
    ///     Description of item (may be short or long)
    /// </summary>
    [System.Serializable]
    public class ItemDescriptionDTO
    {
        /// <summary>
        ///     Language in which this description is given
        /// </summary>
        public string Language { get; set; }

        /// <summary>
        ///     Type of this description
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        ///     Description of this item
        /// </summary>
        public string Description { get; set; }
    }
}
