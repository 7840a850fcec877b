namespace Velrenia.MyScan.Core.Baskets
{
    /// <summary>
    /// Repräsentiert das Event-Args-Ergebnis der Fehlgeschlagene Stornierung des Warenkorbs.
    /// </summary>
    public sealed class BasketCancelFailedEventArgs : BasketEventArgs
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="BasketCancelFailedEventArgs"/>-Klasse.
        /// </summary>
        /// <param name="basket">Der Warenkorb.</param>
        internal BasketCancelFailedEventArgs(IBasket basket)
            : base(basket)
        { }
    }
}
