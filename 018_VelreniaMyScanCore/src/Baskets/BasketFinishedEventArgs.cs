using System.Collections.Generic;
using Velrenia.MyScan.Core.MyPromo;

namespace Velrenia.MyScan.Core.Baskets
{
    /// <summary>
    /// Repräsentiert argumente des Event-Argumente des wurde-beendete-Warenkorbs Ereignis.
    /// </summary>
    public sealed class BasketFinishedEventArgs : BasketEventArgs
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="BasketFinishedEventArgs"/>-Klasse.
        /// </summary>
        /// <param name="basket">Der Warenkorb.</param>
        /// <param name="advertisements">Die Promo-Elemente(In-Store-Shopping).</param>
        /// <param name="transferredBasketId">Die aktuellen Warenkorb übertragen in das Bezahlsystem.</param>
        /// <param name="receiptId">Bon Referenznummer des bezahlten Warenkorbes.</param>
     
        internal BasketFinishedEventArgs(IBasket basket, IEnumerable<Advertisement> advertisements, string transferredBasketId, string receiptId)
            : base(basket)
        {
            Advertisements = advertisements ?? new Advertisement[0];
            TransferredBasketId = transferredBasketId ?? string.Empty;
            ReceiptId = receiptId;
        }
        /// <summary>
        /// Ruft MyPromo Inhalten ab.
        /// </summary>
        public IEnumerable<Advertisement> Advertisements { get; }

        /// <summary>
        /// Bon Referenznummer des bezahlten Warenkorbes ab.
        /// </summary>
        public string ReceiptId { get; }

        /// <summary>
        /// Die aktuellen Warenkorb übertragen in das Bezahlsystem ab.
        /// </summary>
        public string TransferredBasketId { get; }
    }
}
