namespace Velrenia.MyScan.Core.Selfscan.Baskets.Finish
{
    /// <summary>
    /// The payment types that the end of a shopping trip tells the server (ShoppingTripEndPropertiesDTO.PaymentType).
    /// </summary>
    internal static class PaymentType
    {
        /// <summary>
        /// The app does not say how the basket is paid; the checkout decides.
        /// </summary>
        public const int NotSpecifiedPayment = 0;
    }
}
