using System;
using System.Collections.Generic;

namespace Velrenia.MyScan.Core.Baskets
{
    /// <summary>
    /// Stellt der/die daten des beendeten Warenkorbs dar.
    /// </summary>
    public sealed class BasketFinishData
    {
        /// <summary>
        /// Ruft der/das Attribute des Warenkorbs ab oder legt fest.
        /// </summary>
        public Dictionary<string, string> Attributes { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// Das Kennzeichen, ob die Produkt druckt.
        /// </summary>
        public bool PrintReceipt
        {
            get;
            set;
        }

        /// <summary>
        /// Das Kennzeichen, ob die Unterstützung besteht.
        /// </summary>
        public bool AssistanceRequested
        {
            get;
            set;
        }

        /// <summary>
        /// Gibt es eine Neuscannung erforderlich.
        /// </summary>
        internal bool RescanRequired
        {
            get;
            set;
        }

        /// <summary>
        /// Ist ein volles rescan erforderlich.
        /// </summary>
        internal bool FullRescan
        {
            get;
            set;
        }

        /// <summary>
        /// Das Kennzeichen, ob der digitale Kassenbon ausgegeben wird.
        /// </summary>
        public bool DigitalReceipt
        {
            get; 
            set; }
    }
}
