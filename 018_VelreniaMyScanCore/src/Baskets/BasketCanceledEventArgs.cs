namespace Velrenia.MyScan.Core.Baskets
{
    /// <summary>
    /// Repräsentiert das Event-Args-Ergebnis der gescannten Warenkorb.
    /// </summary>
    public sealed class BasketCanceledEventArgs : BasketEventArgs
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="BasketCanceledEventArgs"/>-Klasse.
        /// </summary>
        /// <param name="basket">Der Warenkorb.</param>
        internal BasketCanceledEventArgs(IBasket basket)
            : base(basket)
        { }
    }
}
