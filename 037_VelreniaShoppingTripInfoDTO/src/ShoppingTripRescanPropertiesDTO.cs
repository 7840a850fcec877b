using System;
using Velrenia.Selfscan.DTO;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Velrenia.ShoppingTripInfo.DTO
{
    /// <summary>
    /// Holds info needed for the rescan.
    /// </summary>
    [Serializable]
    public class ShoppingTripRescanPropertiesDTO
    {
        /// <summary>
        /// gets or sets the received timestamp for rescan.
        /// </summary>
        public string Timestamp { get; set; }

        /// <summary>
        /// gets or sets the type of rescan before EOT (if any). 
        /// None, partial or full.
        /// </summary>
        [DefaultValue(RescanType.None)]
        public RescanType RescanType { get; set; }

        /// <summary>
        /// gets or sets the rescan reason.
        /// </summary>
        public int RescanReason { get; set; }

        /// <summary>
        /// gets or sets the rescan percentage.
        /// </summary>
        public int RescanPercentage { get; set; }

        /// <summary>
        /// gets or sets the percentage of ticketamount to rescan.
        /// Currently doesn't do anything.
        /// Might get a use later if we want to allow partial rescan but without tickets.
        /// </summary>
        public int RescanPercentageAmount { get; set; }

        /// <summary>
        /// gets or sets the required scan count.
        /// </summary>
        public int RescanMinimalCount { get; set; }

        /// <summary>
        /// gets or sets the required scan amount.
        /// </summary>
        public int RescanMinimalAmount { get; set; }

        /// <summary>
        /// gets or sets the maximum scan count to do.
        /// </summary>
        public int RescanMaximalCount { get; set; }

        /// <summary>
        /// gets or sets the maximum scan amount to do.
        /// </summary>
        public int RescanMaximalAmount { get; set; }

        /// <summary>
        /// gets or sets if the customer is allowed to skip the rescan.
        /// THIS DOESN'T WORK RIGHT NOW!
        /// The customer will just be able to abort the transfer instead.
        /// </summary>
        public bool RescanSkipAllowed { get; set; }

        /// <summary>
        /// gets or sets if the customer is allowed to abort the rescan
        /// and stay on myscan so they can continue shopping.
        /// </summary>
        public bool RescanAbortAllowed { get; set; }

        /// <summary>
        /// gets or sets a list of which rescan fields where set by the MyScan backend.
        /// So we can check if a rescan field has been removed but the field setting
        /// still exists from our last rescan.
        /// </summary>
        public RescanFlagsSpecified RescanFlagsSpecified { get; set; }

        /// <summary>
        /// Gets or sets the customer ticket.
        /// </summary>
        /// <value>The customer ticket.</value>
        [XmlElement(Namespace = "http://dto.selfscan.example/Selfscan/Ticket")]
        public TicketDTO CustomerTicket { get; set; }

        /// <summary>
        /// gets or sets if the rescan should be done on the myscan device
        /// or if it should print a barcode that needs to be rescanned on the pos.
        /// </summary>
        [DefaultValue(RescanHandler.MyScan)]
        public RescanHandler RescanHandler { get; set; }
    }

    /// <summary>
    /// holds a list of which rescan fields where specified by the MyScan backend.
    /// </summary>
    [Flags]
    public enum RescanFlagsSpecified
    {
        /// <summary>
        /// RescanPercentage was set by MyScan backend.
        /// </summary>
        RescanPercentage = 1,
        /// <summary>
        /// RescanPercentageAmount was set by MyScan backend.
        /// </summary>
        RescanPercentageAmount = 2,
        /// <summary>
        /// RescanMinimalCount was set by MyScan backend.
        /// </summary>
        RescanMinimalCount = 4,
        /// <summary>
        /// RescanMinimalAmount was set by MyScan backend.
        /// </summary>
        RescanMinimalAmount = 8,
        /// <summary>
        /// RescanMaximumCount was set by MyScan backend.
        /// </summary>
        RescanMaximalCount = 16,
        /// <summary>
        /// RescanMaximumAmount was set by MyScan backend.
        /// </summary>
        RescanMaximalAmount = 32,
        /// <summary>
        /// RescanSkipAllowed was set by MyScan backend.
        /// </summary>
        RescanSkipAllowed = 64,
        /// <summary>
        /// RescanAbortAllowed was set by MyScan backend.
        /// </summary>
        RescanAbortAllowed = 128
    }

    /// <summary>
    /// Where do we want the customer to do the rescan?
    /// On MyScan itself or at the POS?
    /// </summary>
    public enum RescanHandler
    {
        /// <summary>
        /// Customer rescans remaining items on their myscan device.
        /// </summary>
        MyScan,
        /// <summary>
        /// Customer hands the device to the cashier and is done with it.
        /// No barcodes are printed or anything like that.
        /// </summary>
        Pos
    }
    
    /// <summary>
    /// Is a rescan required before doing EOT?
    /// Goes hand in hand with RescanRequired flag in ShoppingTripEndPropertiesDTO.
    /// </summary>
    public enum RescanType
    {
        /// <summary>
        /// Nope. Just do EOT.
        /// </summary>
        None,
        /// <summary>
        /// As per the MyScan backend settings, we must rescan a few items before doing EOT.
        /// </summary>
        Partial,
        /// <summary>
        /// Rescan all the items, for various reasons. Can be performed by cashier or customer.
        /// </summary>
        Full
    }
}
