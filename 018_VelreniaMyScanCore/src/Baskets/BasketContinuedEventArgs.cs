using System;
using System.Collections.Generic;
using Velrenia.MyScan.Core.MyPromo;

namespace Velrenia.MyScan.Core.Baskets
{
    /// <summary>
    /// Repräsentiert das Event-Args-Ergebnis des fortgesetzte Warenkorbs.
    /// </summary>
    public sealed class BasketContinuedEventArgs : BasketEventArgs
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="BasketContinuedEventArgs"/>-Klasse.
        /// </summary>
        /// <param name="basket">Der Warenkorb.</param>
        /// <param name="basketData">Die für das Fortsetzen benötigten Daten.</param>
        internal BasketContinuedEventArgs(IBasket basket, BasketContinueData basketData, IEnumerable<Advertisement> advertisements)
            : base(basket)
        {
            BasketData = basketData ?? throw new ArgumentNullException(nameof(basketData));
            Advertisements = advertisements ?? new Advertisement[0];
        }

        /// <summary>
        /// Ruft der/die Fortsetzungsdaten des Warenkorbes ab.
        /// </summary>
        public BasketContinueData BasketData { get; }

        /// <summary>
        /// Ruft MyPromo Inhalten ab.
        /// </summary>
        public IEnumerable<Advertisement> Advertisements { get; }
    }
    
}
