using System;
using System.Collections.Generic;
using Velrenia.MyScan.Core.Baskets.Data;
using Velrenia.MyScan.Core.MyPromo;

namespace Velrenia.MyScan.Core.Baskets
{
    /// <summary>
    /// Repräsentiert die Daten zu einer Artikelerfassungsanfrage.
    /// </summary>
    public sealed class AddItemResponseData
    {
        private static readonly Advertisement[] _noAdvertisements = new Advertisement[0];

        /// <summary>
        /// Erstellt eine Instanz von der <see cref="AddItemResponseData"/>-Klasse für einen Fehler.
        /// </summary>
        /// <param name="basket">Die jeweiligen Warenkörbe.</param>
        /// <param name="errorCode">Der errorCode ist für die ergänzende Information zum gegebenen Grund, wenn der Artikel nicht hinzugefügt werden konnte.</param>
        /// <param name="advertisements">Ein MyPromo Inhalten.</param>
        /// <returns>Eine Instanz von der <see cref="AddItemResponseData"/>-Klasse.</returns>
        internal static AddItemResponseData CreateForError(IBasket basket, AddItemErrorCode errorCode, IEnumerable<Advertisement> advertisements = null)
        {
            if (basket == null)
            {
                throw new ArgumentNullException(nameof(basket));
            }

            return new AddItemResponseData
            {
                Advertisements = advertisements ?? _noAdvertisements,
                Basket = basket,
                ErrorCode = errorCode,
                Success = false
            };
        }

        /// <summary>
        /// Erstellt eine Instanz von der <see cref="AddItemResponseData"/>-Klasse für die Packung erforderlich.
        /// </summary>
        /// <param name="basket">Die jeweiligen Warenkörbe.</param>
        /// <param name="item">Das jeweiligen Artikeldata, das dem Warenkorb hinzugefügt wurden.</param>
        /// <param name="availablePackagings">Die Packungsinformationen, die für die Identifizierung der Artikel verwendet werden.</param>
        /// <returns>Eine Instanz von der <see cref="AddItemResponseData"/>-Klasse.</returns>
        internal static AddItemResponseData CreateForPackagingRequired(IBasket basket, Item item, IEnumerable<Packaging> availablePackagings)
        {
            if (basket == null)
            {
                throw new ArgumentNullException(nameof(basket));
            }
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }
            if (availablePackagings == null)
            {
                throw new ArgumentNullException(nameof(availablePackagings));
            }

            return new AddItemResponseData
            {
                AvailablePackagings = availablePackagings,
                Basket = basket,
                ErrorCode = AddItemErrorCode.PackagingRequired,
                Item = item,
                Success = false
            };
        }

        /// <summary>
        /// Erstellt eine Instanz von der <see cref="AddItemResponseData"/>-Klasse für die Erfassung erfolgreich.
        /// </summary>
        /// <param name="basket">Die jeweiligen Warenkörbe.</param>
        /// <param name="item">Das jeweiligen Artikeldata, das dem Warenkorb hinzugefügt wurden.</param>
        /// <param name="ageVerificationRequired">Die Altersprüfung ist erforderlich.</param>
        /// <param name="advertisements">Ein MyPromo Inhalten.</param>
        /// <returns>Eine Instanz der <see cref="AddItemResponseData"/>-Klasse.</returns>
        internal static AddItemResponseData CreateForSuccess(IBasket basket, Item item, bool ageVerificationRequired, IEnumerable<Advertisement> advertisements = null)
        {
            if (basket == null)
            {
                throw new ArgumentNullException(nameof(basket));
            }
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }

            return new AddItemResponseData
            {
                Advertisements = advertisements ?? _noAdvertisements,
                AgeVerificationRequired = ageVerificationRequired,
                Basket = basket,
                Item = item,
                Success = true
            };
        }

        private AddItemResponseData()
        { }

        /// <summary>
        /// Ruft ein Wert ab, der angibt, ob die Altersverifizierung verlangt wird.
        /// </summary>
        /// <value>true, wenn der Artikel Alterstests erfordert, andernfalls false.</value>
        public bool AgeVerificationRequired { get; private set; }

        /// <summary>
        /// Ruft die Packungsinformationen ab, die für die Identifizierung der Artikel verwendet werden.
        /// </summary>
        /// <value>Die erwartete Packungsdaten.</value>
        public IEnumerable<Packaging> AvailablePackagings { get; private set; }

        /// <summary>
        /// Ruft die jeweiligen Warenkörbe ab.
        /// </summary>
        /// <value>Eine Instanz von der <see cref="IBasket"/>-Klasse.</value>
        public IBasket Basket { get; private set; }

        /// <summary>
        /// Ruft der errorCode ab, der für die ergänzende Information zum gegebenen Grund, wenn der Artikel nicht hinzugefügt werden konnte.
        /// </summary>
        /// <value>Die Fehlercode für gelieferten AddItemResponse.Wert ist null,  bei einer erfolgreich.</value>
        public AddItemErrorCode? ErrorCode { get; private set; }

        /// <summary>
        /// Ruft die jeweiligen Artikeldata ab, das dem Warenkorb hinzugefügt wurden.
        /// </summary>
        /// <value>Eine Instanz von der <see cref="Item"/>-Klasse. Wertet ist null,  wenn das hinzufügen fehlgeschlagen ist.</value>
        public Item Item { get; private set; }

        /// <summary>
        ///  Ruft ein Wert ab, der angibt, ob die Erfassung erfolgreich war.
        /// </summary>
        /// <value>true, falls die Erfassung erfolgreich war, andernfalls false.</value>
        public bool Success { get; private set; }

        /// <summary>
        /// Ruft MyPromo Inhalten ab.
        /// </summary>
        /// <value>Eine Enumerable des AdvertisementData.</value>
        public IEnumerable<Advertisement> Advertisements { get; private set; } = _noAdvertisements;
    }
}
