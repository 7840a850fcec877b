using System;
using System.Collections.Generic;
using Velrenia.MyScan.Core.Barcodes;
using Velrenia.MyScan.Core.Errors;
using Velrenia.MyScan.Core.MyPromo;

namespace Velrenia.MyScan.Core.Baskets
{
    /// <summary>
    /// Repräsentiert das Event-Args-Ergebnis des fehlgeschlagenen Artikelfügen.
    /// </summary>
    public sealed class AddItemFailedEventArgs : BasketEventArgs
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="AddItemFailedEventArgs"/>-Klasse.
        /// </summary>
        /// <param name="basket">Der Warenkorb.</param>
        /// <param name="barcode">Der Artikelstrichcode für die Erfassung.</param>
        /// <param name="errorCode">Der errorCode ist fehlgeschlagenes Artikelfügen.</param>
        /// <param name="advertisements">Ein MyPromo Inhalten.</param>
      
        internal AddItemFailedEventArgs(IBasket basket, ItemBarcode barcode, AddItemErrorCode errorCode, IEnumerable<Advertisement> advertisements)
            : base(basket)
        {
            Barcode = barcode ?? throw new ArgumentNullException(nameof(barcode));
            ErrorCode = errorCode;
            Advertisements = advertisements ?? new Advertisement[0];
        }

        /// <summary>
        /// Ruft der Artikelstrichcode ab.
        /// </summary>
        public ItemBarcode Barcode { get; private set; }

        /// <summary>
        /// Ruft der errorCode ab.
        /// </summary>
        public AddItemErrorCode ErrorCode { get; private set; }
        /// <summary>
        /// Ruft MyPromo Inhalten ab.
        /// </summary>
        public IEnumerable<Advertisement> Advertisements { get; }

        /// <summary>
        /// Ruft der Error-Informationen ab.
        /// </summary>
        public ErrorInfo ErrorInfo => new ErrorInfo(0, (int)ErrorCode, ErrorCode.ToString());
    }
}
