using System;
using Velrenia.MyScan.Core.Barcodes;

namespace Velrenia.MyScan.Core.Baskets
{
    /// <summary>
    /// Repräsentiert das Fortsetzungsdaten des Warenkorbes.
    /// </summary>
    public sealed class BasketContinueData
    {
        /// <summary>
        /// Holt oder setzt den Herkunft des aktuellen Warenkorbes ab.
        /// </summary>
        /// <value>Gibt Herkunft des aktuellen Warenkorbes zurück.</value>
        internal string Origin
        {
            get;
            set;
        }

        /// <summary>
        /// Holt oder setzt den kundennummer von Customer Service[Customernummer].
        /// </summary>
        /// <value> Gibt die Kundennummer den/des Kunden zurück.</value>
        public string CustomerId { get; }

        /// <summary>
        /// Holt oder setzt der identifikationsnummer den Warenkorb ab.
        /// </summary>
        /// <value>Gibt die Identifikationsnummer den Warenkorb zurück.</value>
        public string BasketId
        {
            get;
            internal set;
        }

        /// <summary>
        /// Holt oder setzt der Kommunikationssprache des VELRENIA-Servers/Services ab.
        /// </summary>
        /// <value>Gibt die Kommunikationssprache zurück.</value>
        public string Language { get; }

        /// <summary>
        /// Holt oder setzt der identifikationsnummer des relevanten Geschäfts ab.
        /// </summary>
        /// <value>Gibt die identifikationsnummer des Geschäfts zurück.</value>
        public string StoreId { get; }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="BasketContinueData"/>.
        /// </summary>
        /// <param name="customerId">Mitgliedsnummer, Treuekartnummer oder eine unveränderlicher Identifikator des Kunden.</param>
        /// <param name="language">Kommunikationssprache die gerade im VELRENIA-Server/Service gültig ist.</param>
        /// <param name="storeId">Die Identifikationsnummer des relevanten Geschäfts.</param>
        /// <param name="basketId">Die Identifikationsnummer eines Warenkorbs liegt das Scannen beim Kunden vor.</param>
        public BasketContinueData(string customerId, string language, string storeId, string basketId)
        {
            CustomerId = customerId ?? throw new ArgumentNullException(nameof(customerId));
            Language = language ?? throw new ArgumentNullException(nameof(language));
            StoreId = storeId ?? throw new ArgumentNullException(nameof(storeId));
            BasketId = basketId ?? throw new ArgumentNullException(nameof(basketId));

        }
        
    }
}
