namespace Velrenia.MyScan.Core.Baskets
{
    /// <summary>
    /// Information about the RetrieveDigitalReceipt failing.
    /// </summary>
    public sealed class RetrieveDigitalReceiptFailedEventArgs : BasketEventArgs
    {
        internal RetrieveDigitalReceiptFailedEventArgs(IBasket basket) : base(basket) { }
    }
}
