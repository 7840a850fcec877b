using Velrenia.Selfscan;
using Velrenia.Selfscan.Processing;

/// <summary>
/// Implements a simple <see cref="ITicketProcessor"/>.
/// </summary>
internal sealed class StubTicketProcessor : ITicketProcessor
{
    /// <summary>
    /// Initializes a new instance of the <see cref="StubTicketProcessor"/> class.
    /// </summary>
    public StubTicketProcessor()
    {
    }

    /// <summary>
    /// Creates a new ticket.
    /// </summary>
    /// <param name="metaData"></param>
    /// <param name="ticketDate"></param>
    /// <returns></returns>
    public TicketResult Create(TicketMetaData metaData, out TicketData ticketDate )
    {
        ticketDate = new TicketData(UniqueIdGenerator.CreateUniqueId(), metaData);

        return TicketResult.Success;
    }

    /// <summary>
    /// Gets the ticket with the given ticket id.
    /// </summary>
    /// <param name="ticketId"></param>
    /// <param name="ticketData"></param>
    /// <returns></returns>
    public TicketResult Get(string ticketId, out TicketData ticketData)
    {
        ticketData = null;

        return TicketResult.TicketNotFound;
    }

    /// <summary>
    /// Inserts an item to the ticket.
    /// </summary>
    /// <param name="ticketData"></param>
    /// <param name="itemPosition"></param>
    /// <param name="scanEntry"></param>
    /// <param name="updatedTicketData"></param>
    /// <returns></returns>
    public TicketResponse Insert(TicketData ticketData, int itemPosition, ScanEntry scanEntry, out TicketData updatedTicketData)
    {
        updatedTicketData = ticketData;

        return new TicketResponse(TicketResult.ServiceUnavailable, scanEntry);
    }

    /// <summary>
    /// Removes item at the given position.
    /// </summary>
    /// <param name="ticketData"></param>
    /// <param name="itemPosition"></param>
    /// <param name="updatedTicketData"></param>
    /// <returns></returns>
    public TicketResult RemoveAt(TicketData ticketData, int itemPosition, out TicketData updatedTicketData)
    {
        updatedTicketData = ticketData;

        return TicketResult.ServiceUnavailable;
    }

    /// <summary>
    /// Retrieves information about the given scanned item.
    /// </summary>
    /// <param name="ticketData"></param>
    /// <param name="scanEntry"></param>
    /// <param name="updatedTicketData"></param>
    /// <returns></returns>
    public TicketResponse PriceCheck(TicketData ticketData, ScanEntry scanEntry, out TicketData updatedTicketData)
    {
        updatedTicketData = new TicketData(UniqueIdGenerator.CreateUniqueId(), ticketData.MetaData);

        return new TicketResponse(TicketResult.ServiceUnavailable, scanEntry);
    }

    /// <summary>
    /// Synchronizes the given ticket data.
    /// </summary>
    /// <param name="ticketData"></param>
    /// <param name="updatedTicketData"></param>
    /// <returns></returns>
    public TicketResult Synchronize(TicketData ticketData, out TicketData updatedTicketData)
    {
        updatedTicketData = ticketData;

        return TicketResult.ServiceUnavailable;
    }

    /// <summary>
    /// Serializes state object.
    /// </summary>
    /// <param name="metaData"></param>
    /// <param name="state"></param>
    /// <returns></returns>
    public byte[] SerializeState(TicketMetaData metaData, object state)
    {
        return null;
    }

    /// <summary>
    /// Deserializes state object.
    /// </summary>
    /// <param name="metaData"></param>
    /// <param name="serializedData"></param>
    /// <returns></returns>
    public object DeserializeState(TicketMetaData metaData, byte[] serializedData)
    {
        return null;
    }

    /// <summary>
    /// Modifies the quantity of an item.
    /// </summary>
    /// <param name="ticketData"></param>
    /// <param name="itemPosition"></param>
    /// <param name="quantity"></param>
    /// <param name="updatedTicketData"></param>
    /// <returns></returns>
    public TicketResponse ModifyQuantity(TicketData ticketData, int itemPosition, int quantity, out TicketData updatedTicketData)
    {
        updatedTicketData = ticketData;

        return new TicketResponse(TicketResult.ServiceUnavailable, null);
    }
}
