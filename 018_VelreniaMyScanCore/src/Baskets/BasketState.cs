namespace Velrenia.MyScan.Core.Baskets
{
    /// <summary>
    /// State that a basket can have.
    /// </summary>
    public enum BasketState
    {
        /// <summary>
        /// The basket is not initialized.
        /// </summary>
        NotInitialized,

        /// <summary>
        /// The basket is starting.
        /// </summary>
        Starting,

        /// <summary>
        /// The basket is started.
        /// </summary>
        Started,

        /// <summary>
        /// The basket is started and the shopping is ongoing (items are added/removed).
        /// </summary>
        Shopping,

        /// <summary>
        /// The basket is finishing.
        /// </summary>
        Finishing,

        /// <summary>
        /// The basket is finished.
        /// </summary>
        Finished
    }
}
