using System;
using Velrenia.Selfscan.DTO;
using System.Xml.Serialization;

namespace Velrenia.ShoppingTripInfo.DTO
{
    /// <summary>
    /// Shopping trip start result DTO.
    /// </summary>
    [Serializable]
    public class ShoppingTripStartResultDTO
    {
        /// <summary>
        /// Gets or sets the result.
        /// </summary>
        /// <value>The result.</value>
        public string Result { get; set; }

        /// <summary>
        /// Gets or sets the ticket result DTO.
        /// </summary>
        /// <value>The ticket result DTO.</value>
        public TicketResultDTO TicketResult { get; set; }

        /// <summary>
        /// Gets or sets the shopping trip result DTO.
        /// </summary>
        /// <value>The shopping trip result DTO.</value>
        public ShoppingTripInfoResultDTO ShoppingTripResult { get; set; }
    }

    /// <summary>
    /// holds the possible outcomes of trying to start a shopping trip
    /// </summary>
    public enum ShoppingTripStartResult
    {
        /// <summary>
        /// Unknown outcome.
        /// </summary>
        Unkown = 0,

        /// <summary>
        /// SUCCESS!
        /// </summary>
        Success = 1,

        /// <summary>
        /// Something went wrong when setting up the shopping trip.
        /// </summary>
        CreateShoppingTripError = 2,

        /// <summary>
        /// Something went wrong when setting up the ticket.
        /// </summary>
        CreateTicketError = 3,

        /// <summary>
        /// Something went wrong when searching for the customer.
        /// </summary>
        CustomerValidationError = 4,

        /// <summary>
        /// A trip is already in progress for the customer; it goes on.
        /// </summary>
        RejectedAlreadyTripInProgress = 5,

        /// <summary>
        /// The trip has already ended.
        /// </summary>
        TripAlreadyEnded = 6,

        /// <summary>
        /// The point of sale and the lane don't match.
        /// </summary>
        PoAndLaneNotMatch = 7
    }
}
