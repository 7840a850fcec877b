namespace Velrenia.MyScan.Core.Baskets.Data
{
    /// <summary>
    /// Enables choice of description type to print on receipt.
    /// </summary>
    public enum ItemDescriptionType
    {
        /// <summary>
        /// The description from the ItemBarcode will be used.
        /// </summary>
        Default = 0,
        /// <summary>
        /// Printed shortened received receipt description.
        /// </summary>
        Short = 1,
        /// <summary>
        /// Printed extended received receipt description.
        /// </summary>
        Long = 2,

        /// <summary>
        /// The description of the scan.
        /// </summary>
        Scan,

        /// <summary>
        /// The first description.
        /// </summary>
        One,

        /// <summary>
        /// The second description.
        /// </summary>
        Two
    }
}
