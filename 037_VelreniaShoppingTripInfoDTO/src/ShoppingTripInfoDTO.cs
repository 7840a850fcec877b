using System;
using System.ComponentModel;
using System.Collections.Generic;


namespace Velrenia.ShoppingTripInfo.DTO
{
    /// <summary>
    /// Holds the Shopping Trip info dto.
    /// </summary>
    [Serializable]
    public class ShoppingTripInfoDTO
    {
        /// <summary>
        /// gets or sets if we are queue busting.
        /// </summary>
        public bool QueueBusting { get; set; }

        /// <summary>
        /// gets or sets item references.
        /// </summary>
        [Obsolete]
        public List<global::Selfscan.DTO.ItemDefinitionByReferenceDTO> ItemDefinitions { get; set; }

        /// <summary>
        /// gets or sets if the customer asked for assistance.
        /// </summary>
        [DefaultValue(false)]
        public bool AssistanceRequested { get; set; }
        
        /// <summary>
        /// gets or sets if the multiple handset warning has been bypassed.
        /// </summary>
        [DefaultValue(false)]
        public bool MultipleHandsetsConfirmed { get; set; }

        /// <summary>
        /// Gets or sets the shopping trip start properties DTO.
        /// </summary>
        /// <value>The shopping trip start properties DTO.</value>
        public ShoppingTripStartPropertiesDTO TripStartProperties { get; set; }

        /// <summary>
        /// Gets or sets the shopping trip end properties DTO.
        /// </summary>
        /// <value>The shopping trip end properties DTO.</value>
        public ShoppingTripEndPropertiesDTO TripEndProperties { get; set; }

        /// <summary>
        /// Gets or sets the shopping trip rescan properties DTO.
        /// </summary>
        /// <value>The shopping trip rescan properties DTO.</value>
        public ShoppingTripRescanPropertiesDTO RescanProperties { get; set; }

        /// <summary>
        /// Gets or sets the shopping trip payment properties.
        /// </summary>
        /// <value>The shopping trip payment properties DTO.</value>
        public ShoppingTripPaymentPropertiesDTO PaymentProperties { get; set; }

        /// <summary>
        /// Gets or sets rescan request.
        /// </summary>
        /// <value>The rescan request.</value>
        public RescanRequestDto RescanRequested { get; set; }
    }
}
