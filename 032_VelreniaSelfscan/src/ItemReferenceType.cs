namespace Velrenia.Selfscan
{
    /// <summary>
    /// Defines the how the <see cref="ScanEntry"/> is identified.
    /// </summary>
    public enum ItemReferenceType
    {
        /// <summary>
        /// Not applicable
        /// </summary>
        None,

        /// <summary>
        ///Query via the articles external identifier.
        /// </summary>
        Id,

        /// <summary>
        /// Query via the articles barcode or identifier.
        /// </summary>
        Identity,
    }

}
