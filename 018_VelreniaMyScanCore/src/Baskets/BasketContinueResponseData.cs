using System;
using System.Collections.Generic;
using Velrenia.MyScan.Core.MyPromo;

namespace Velrenia.MyScan.Core.Baskets
{
    /// <summary>
    /// Repräsentiert die Daten zu einer Fortsetzungsanfrage an den Server/Service.
    /// </summary>
    public sealed class BasketContinueResponseData
    {
        private static readonly Advertisement[] NoAdvertisements = new Advertisement[0];

        /// <summary>
        /// Erstellt eine Instanz von der <see cref="BasketContinueResponseData"/>-Klasse für die Fortsetzung erfolgreich..
        /// </summary>
        /// <param name="basket">Der jeweilige Warenkorb.</param>
        /// <param name="basketData">Die jeweilige Fortsetz-Daten. </param>
        /// <param name="advertisements">Ein MyPromo Inhalten.</param>
        internal static BasketContinueResponseData CreateForSuccess(IBasket basket, BasketContinueData basketData, IEnumerable<Advertisement> advertisements) => new BasketContinueResponseData(basket, basketData, advertisements);

        /// <summary>
        /// Erstellt eine Instanz von der <see cref="BasketContinueResponseData"/>-Klasse für die Fortsetzung nicht erfolgreich.
        /// </summary>
        /// <param name="basket">Der jeweilige Warenkorb.</param>
        /// <param name="basketData">Die jeweilige Fortsetz-Daten. </param>
        internal static BasketContinueResponseData CreateForFailure(IBasket basket, BasketContinueData basketData) => new BasketContinueResponseData(basket, basketData);

        /// <summary>
        /// Ruft ein Wert ab, der angibt, ob die Warenkorb fortsetzen analyse erfolgreich war.
        /// </summary>
        public bool Success { get; }

        /// <summary>
        /// Ruft MyPromo Inhalten ab.
        /// </summary>
        public IEnumerable<Advertisement> Advertisements { get; }

        /// <summary>
        /// Ruft die für das Fortsetzen benötigten Daten.
        /// </summary>
        public BasketContinueData BasketData { get; }

        /// <summary>
        /// Ruft der jeweilige Warenkorb.
        /// </summary>
        public IBasket Basket { get; }

        private BasketContinueResponseData(IBasket basket, BasketContinueData basketData, IEnumerable<Advertisement> advertisements)
        {
            Success = true;
            Basket = basket;
            BasketData = basketData ?? throw new ArgumentNullException(nameof(basketData));
            Advertisements = advertisements ?? NoAdvertisements;
        }

        private BasketContinueResponseData(IBasket basket, BasketContinueData basketData)
        {
            Success = false;
            Basket = basket;
            BasketData = basketData ?? throw new ArgumentNullException(nameof(basketData));
            Advertisements = NoAdvertisements;
        }
    }
}
