using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Velrenia.ShoppingTripInfo.DTO
{
    /// <summary>
    /// Holds info needed for transfer.
    /// </summary>
    [Serializable]
    public class ShoppingTripEndPropertiesDTO
    {
        /// <summary>
        /// gets or sets the received timestamp for EOT.
        /// </summary>
        public string Timestamp { get; set; }

        /// <summary>
        /// gets or sets the amount of removed items.
        /// </summary>
        [DefaultValue(0)]
        public int RemovedItemCount { get; set; }

        /// <summary>
        /// gets or sets the amount of unknown items.
        /// </summary>
        [DefaultValue(0)]
        public int UnknownItemCount { get; set; }

        /// <summary>
        /// gets or sets the amount of errors in the ticket.
        /// </summary>
        [DefaultValue(0)]
        public int ScanErrorCount { get; set; }

        /// <summary>
        /// gets or sets the amount of missed items.
        /// </summary>
        [DefaultValue(0)]
        public int ScanMissCount { get; set; }

        /// <summary>
        /// gets or sets the pos number to start end of trip at.
        /// </summary>
        public int PosNumber { get; set; }

        /// <summary>
        /// gets or sets the amount of points still on the balance.
        /// </summary>
        [DefaultValue(0)]
        public int PointsBalance { get; set; }

        /// <summary>
        /// gets or sets the end of ticket type.
        /// </summary>
        [DefaultValue(0)]
        public int EndOfTicketType { get; set; }

        /// <summary>
        /// gets or sets if we want to prevent the customer from rescanning before payment (force scale).
        /// </summary>
        [DefaultValue(false)]
        public bool PreventRescan { get; set; }

        /// <summary>
        /// gets or sets the payment type (receiptless, coupon, id response, card..).
        /// </summary>
        [DefaultValue(0)]
        public int PaymentType { get; set; }

        /// <summary>
        /// gets or sets paymentdata. xml object in string format.
        /// </summary>
        public string PaymentData { get; set; }

        /// <summary>
        /// gets or sets if we want to send a digital receipt.
        /// </summary>
        [DefaultValue(false)]
        public bool DigitalReceipt { get; set; }

        /// <summary>
        /// gets or sets if we want to print a receipt.
        /// </summary>
        [DefaultValue(false)]
        public bool PrintReceipt { get; set; }

        /// <summary>
        /// gets or sets if the customer wants assistance at the end of their trip.
        /// </summary>
        [DefaultValue(false)]
        public bool AssistanceRequested { get; set; }

        /// <summary>
        /// gets or sets if the ticket needs to be rescanned.
        /// </summary>
        [DefaultValue(false)]
        public bool RescanRequired { get; set; }

        /// <summary>
        /// gets or sets if the ticket needs to be fully rescanned.
        /// </summary>
        [DefaultValue(false)]
        public bool FullRescan { get; set; }

        /// <summary>
        /// gets or sets if the rescan is confimed when rescan is too small for transfer.
        /// </summary>
        [DefaultValue(false)]
        public bool RescanConfirmed { get; set; }

        /// <summary>
        /// gets or sets the estimated age of the person doing EOT.
        /// </summary>
        [DefaultValue(0)]
        public int EstimatedAge { get; set; }

        /// <summary>
        /// Gets or sets the attributes.
        /// </summary>
        /// <value>The attributes.</value>
        [XmlElement(Namespace = "Selfscan.DTO")]
        public List<global::Velrenia.Selfscan.DTO.AttributeDTO> Attributes { get; set; }
    }
}
