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
        Finished,

        /// <summary>
        /// The state of the shopping trip is unknown.
        /// </summary>
        Undefined,

        /// <summary>
        /// The basket is new.
        /// </summary>
        New,

        /// <summary>
        /// The customer is authenticated.
        /// </summary>
        Authenticated,

        /// <summary>
        /// The basket waits for its activation.
        /// </summary>
        Activation,

        /// <summary>
        /// The shopping trip is started and nothing is scanned yet.
        /// </summary>
        TripStarted,

        /// <summary>
        /// Nothing is scanned yet.
        /// </summary>
        NothingScannedYet,

        /// <summary>
        /// The shopping trip is started and items are scanned.
        /// </summary>
        ReadingItems,

        /// <summary>
        /// The basket is open.
        /// </summary>
        Open,

        /// <summary>
        /// The basket is being abandoned.
        /// </summary>
        AbandoningBasket,

        /// <summary>
        /// The basket waits for a host's assistance.
        /// </summary>
        HostAssistance,

        /// <summary>
        /// The finish of the basket is started.
        /// </summary>
        StartFinished,

        /// <summary>
        /// The basket is being paid.
        /// </summary>
        Paying,

        /// <summary>
        /// The receipt is being printed.
        /// </summary>
        PrintingReceipt,

        /// <summary>
        /// The basket is cancelled.
        /// </summary>
        Cancelled,

        /// <summary>
        /// Any state.
        /// </summary>
        Any
    }
}
