using System.Collections.Generic;
using Velrenia.MyScan.Core.Errors;
using Velrenia.MyScan.Core.MyPromo;

namespace Velrenia.MyScan.Core.Baskets
{
    /// <summary>
    /// Repräsentiert argumente des fehlgeschlagenen Warenkorb beenden.
    /// </summary>
    public sealed class BasketFinishFailedEventArgs : BasketEventArgs
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="BasketFinishFailedEventArgs"/>-Klasse.
        /// </summary>
        /// <param name="basket">Der Warenkorb.</param>
        /// <param name="errorCode">Die Fehlercode für gelieferten AddItemResponse.Wert ist bei einer fehlgeschlagen.</param>
        /// <param name="advertisements">MyPromo Inhalten.</param>
        internal BasketFinishFailedEventArgs(IBasket basket, BasketFinishErrorCode errorCode, IEnumerable<Advertisement> advertisements)
            : base(basket)
        {
            ErrorCode = errorCode;
            Advertisements = advertisements ?? new Advertisement[0];
        }

        /// <summary>
        /// Ruft MyPromo Inhalten ab.
        /// </summary>
        public IEnumerable<Advertisement> Advertisements { get; }

        /// <summary>
        /// Ruft der Fehlercode für gelieferten AddItemResponse ab. Wert ist bei einer erfolgreich null.
        /// </summary>
        public BasketFinishErrorCode ErrorCode { get; }

        /// <summary>
        ///  Ruft der Fehlerinformation ab.
        /// </summary>
        public ErrorInfo ErrorInfo => new ErrorInfo(1, (int)ErrorCode, ErrorCode.ToString());
    }
}
