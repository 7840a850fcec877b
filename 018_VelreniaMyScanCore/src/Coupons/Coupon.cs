using System;

namespace Velrenia.MyScan.Core.Coupons
{
    /// <summary>
    /// Stellt einen Coupon dar.
    /// </summary>
    public sealed class Coupon
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="Coupon"/> Klasse.
        /// </summary>
        /// <param name="barcode">Der Strichcode des Coupons.</param>
        /// <param name="title">Der Titel des Coupons.</param>
        /// <param name="body">Der Text des Coupons.</param>
        /// <param name="imageUri">Der Bild-URLs des Coupons.</param>
        /// <param name="allowActivation">Gibt an, ob die Sofortaktivierung des Coupons genehmigt ist.</param>
        internal Coupon(string barcode, string title, string body, string imageUri, bool allowActivation)
        {
            Barcode = barcode ?? throw new ArgumentNullException(nameof(barcode));
            Title = title;
            Body = body;
            ImageUri = imageUri;
            AllowActivation = allowActivation;
        }

        /// <summary>
        /// Ruft den Strichcode ab.
        /// </summary>
        public string Barcode { get; }

        /// <summary>
        /// Ruft der Titel des Coupons ab.
        /// </summary>
        public string Title { get; }

        /// <summary>
        /// Ruft den Text des Coupons ab.
        /// </summary>
        public string Body { get; }

        /// <summary>
        /// Ruft die Bild-URLs des Coupons ab.
        /// </summary>
        public string ImageUri { get; }

        /// <summary>
        /// Ruft ein Wert ab, der angibt, ob die Sofortaktivierung des Coupons genehmigt ist.
        /// </summary>
        public bool AllowActivation { get; }

        /// <summary>
        /// Ruft einen leeren Coupon ab.
        /// </summary>
        internal static Coupon Empty = new Coupon(string.Empty, string.Empty, string.Empty, string.Empty, false);
    }
}
