namespace Velrenia.Selfscan.DTO
{
    /// <summary>
    /// Reference to an item
    /// </summary>
    [System.Serializable]
    public class ItemReferenceDTO
    {
        /// <summary>
        /// Type of reference
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// Value of reference
        /// </summary>
        public string Value { get; set; }
    }

}
