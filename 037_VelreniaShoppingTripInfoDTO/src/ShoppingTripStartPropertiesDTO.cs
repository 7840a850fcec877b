/*
 * Holds the values captured when a self-scan shopping trip starts, as a serializable set of public
 * auto-properties with no logic, validation or shared state. Callers fill it either through the
 * parameterless constructor and the property setters, or through the constructor that sets only
 * Id. Any property not assigned stays null, except TerminalId, which stays 0.
 */
using System;
using Velrenia.Selfscan.DTO;

namespace Velrenia.ShoppingTripInfo.DTO
{
	/// <summary>
	/// Represents a Shopping Trip Start from pos and properties that should be populated at start trip
	/// </summary>
	[Serializable]
	public class ShoppingTripStartPropertiesDTO
	{
        /// <summary>
        /// ScanShoppingTrip timestamp, Customer timezone
        /// </summary>
        public string Timestamp
        {
            // Stored as a plain string, so no date parsing or time zone conversion happens here;
            // the format is whatever the caller supplies.
            get; 
            set;
        }

        /// <summary>
        /// Id(GUID) for the ShoppingTripInfo record.
        /// Needed for update purpose.
        /// </summary>
        public string Id
        {
            get;
            set;
        }

        /// <summary>
        /// Id of the ticket growing in Scanapp
        /// </summary>
        public string TicketId
        {
            get;
            set;
        }

		/// <summary>
		/// Identification of the customer in BU IBM the reconciliation to be used with TransactionNumber
		/// </summary>
		public string CustomerId
		{
			get;
			set;
		}

		/// <summary>
		/// Internalized string ('en', 'es', 'de', 'fi', ...)
		/// </summary>
		public string CustomerLanguage
		{
			get;
			set;
		}

		/// <summary>
		/// Origin channel, e.g. 'mov', 'web', 'pos'
		/// </summary>
		public string Origin
		{
			get;
			set;
		}

		/// <summary>
		/// SelfVELRENIA Store ID
		/// </summary>
		public string StoreId
		{
			get;
			set;
		}

		/// <summary>
		/// SelfVELRENIA Scannerwall ID
		/// </summary>
		public string ScannerwallId
		{
			get;
			set;
		}

		/// <summary>
		/// POS/IBM Terminal ID
		/// </summary>
		public int TerminalId
		{
			// This is the only numeric property, so when unset it reads 0 rather than null, and 0
			// cannot be told apart from a terminal that was never set.
			get;
			set;
		}

		/// <summary>
		/// SelfVELRENIA Terminal Address
		/// </summary>
		public string TerminalAddress
		{
			get;
			set;
		}

		/// <summary>
		/// Kept as a string, so leading zeros or non-digit characters pass through unchanged;
		/// nothing checks its format.
		/// </summary>
		public string TransactionNumber
		{
			get;
			set;
		}

		public string EmployeeNumber
		{
			get;
			set;
		}

        /// <summary>
        /// The price line the transaction was made at (used for price guarantee)
        /// </summary>
        public string PriceLine
        {
            get; 
            set;
        }

        /// <summary>
        /// The id that P&amp;T assigned to the ticket from mobile app
        /// </summary>
        public string TicketTransferId {get;set;}

        /// <summary>
        /// The transaction label on the customer's receipt
        /// </summary>
        public string TransactionLabel
        {
            get; 
            set;
        }

		/// <summary>
		/// Default constructor
		/// </summary>
		public ShoppingTripStartPropertiesDTO()
		{
		}

		/// <summary>
		/// Constructor expecting id parameter, typically already created by external system
		/// </summary>
		/// <param name="id">id of the ShoppingTrip</param>
		public ShoppingTripStartPropertiesDTO(string id)
		{
			// Only Id is assigned here; a null or empty id is stored as given, and every other
			// property keeps its default.
			Id = id;
		}
	}
}
