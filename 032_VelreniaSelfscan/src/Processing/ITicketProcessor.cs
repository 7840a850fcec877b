using System;

namespace Velrenia.Selfscan.Processing
{
    /// <summary>
    /// Provides the implementation for processing tickets.
    /// </summary>
    public interface ITicketProcessor
    {
        /// <summary>
        /// Creates a ticket and applies the metadata rules for processing.
        /// </summary>
        /// <param name="metaData">The metadata for the new ticket.</param>
        /// <param name="after">The resulting ticket data.</param>
        /// <returns>Successful creation, otherwise an error code.</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="metaData" /> is null.</exception>
        /// <exception cref="System.InvalidOperationException">There was an issue contacting the server to get the data.</exception>
        TicketResult Create(TicketMetaData metaData, out TicketData after);

        /// <summary>
        /// Gets the ticket defined by the given parameters.
        /// </summary>
        /// <param name="id">The identifier for the requested ticket.</param>
        /// <param name="after">The resulting ticket data.</param>
        /// <returns>Successful retrieval, otherwise an error code.</returns>
        /// <exception cref="System.InvalidOperationException">There was an issue contacting the server to get the data.</exception>
        TicketResult Get(string id, out TicketData after);

        /// <summary>
        /// Inserts the <see cref="ScanEntry"/> at the given <paramref name="index"/> with the given <paramref name="ticket"/>.
        /// </summary>
        /// <param name="before">The source ticket for this call.</param>
        /// <param name="index">The index in which to insert the entry.</param>
        /// <param name="insert">The entry to insert.</param>
        /// <param name="after">The ticket data after the call completes.</param>
        /// <returns><c>true</c> if the insertion is successful, otherwise <c>false</c>.</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="before" /> or <paramref name="insert" /> are null.</exception>
        /// <exception cref="System.ArgumentOutOfRangeException"><paramref name="index" /> is not within the ticket range.</exception>
        /// <exception cref="System.InvalidOperationException">There was an issue contacting the server to get the data.</exception>
        TicketResponse Insert(TicketData before, int index, ScanEntry insert, out TicketData after);

        /// <summary>
        /// Removes the <see cref="Item"/> entries within the specified index position.
        /// </summary>
        /// <param name="before">The source ticket for this call.</param>
        /// <param name="index">The index of the scan entry.</param>
        /// <param name="after">The ticket data after the call completes.</param>
        /// <returns>The status result of the operation.</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="before" /> is null.</exception>
        /// <exception cref="System.ArgumentOutOfRangeException"><paramref name="index" /> is not within the ticket range.</exception>
        /// <exception cref="System.InvalidOperationException">There was an issue contacting the server to get the data.</exception>
        TicketResult RemoveAt(TicketData before, int index, out TicketData after);

        /// <summary>
        /// Modifies the quantity of the specified scan entry and updates the pricing on the ticket accordingly.
        /// </summary>
        /// <param name="before">The source ticket for this call.</param>
        /// <param name="index">The index of the scan entry.</param>
        /// <param name="quantity">The new quantity of the scan entry.</param>
        /// <param name="after">The ticket data after the call completes.</param>
        /// <returns>The status result of the operation.</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="before" /> is null.</exception>
        /// <exception cref="System.ArgumentOutOfRangeException"><paramref name="index" /> is not within the ticket range.</exception>
        /// <exception cref="System.InvalidOperationException">There was an issue contacting the server to get the data.</exception>
        TicketResponse ModifyQuantity(TicketData before, int index, int quantity, out TicketData after);

        /// <summary>
        /// Determines the effect of scanning the give entry without modifying the underlying ticket data.
        /// </summary>
        /// <param name="before">The source ticket for this call.</param>
        /// <param name="check">The scan entry to check.</param>
        /// <param name="priceCheck">The resulting ticket data after given scan entry was added. (Same ticket is not modified)</param>
        /// <returns>The status result of the operation.</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="before" /> is null.</exception>
        /// <exception cref="System.InvalidOperationException">There was an issue contacting the server to get the data.</exception>
        TicketResponse PriceCheck(TicketData before, ScanEntry check, out TicketData priceCheck);

        /// <summary>
        /// Synchronizes the specified ticket with the server.
        /// <para>
        /// Note: This functionality is not yet specified.
        /// </para>
        /// </summary>
        /// <param name="before">The ticket to synchronize.</param>
        /// <param name="after">The resulting ticket data.</param>
        /// <returns>Successful synchronization, otherwise an error code.</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="before" /> is null.</exception>
        /// <exception cref="System.InvalidOperationException">There was an issue contacting the server to get the data.</exception>
        TicketResult Synchronize(TicketData before, out TicketData after);

        /// <summary>
        /// Serialize the<paramref name="state" />.
        /// </summary>
        /// <param name="state">The state to serialize.</param>
        /// <param name="metaData">The meta data.</param>
        /// <returns>The serialized <paramref name="state"/>.</returns>
        byte[] SerializeState(TicketMetaData metaData, object state);

        /// <summary>
        /// Deserialize a <paramref name="stateData"/>.
        /// </summary>
        /// <param name="stateData">The state data to deserialize.</param>
        /// <param name="metaData">The meta data.</param>
        /// <returns>The deserialized <paramref name="stateData"/>.</returns>
        object DeserializeState(TicketMetaData metaData, byte[] stateData);
    }
}
