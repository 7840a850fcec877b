using System;
using System.Collections.Generic;
using System.Linq;
using Velrenia.Selfscan.Processing;

namespace Velrenia.Selfscan
{
    /// <summary>
    /// Declares a ticket and the operations on that ticket.
    /// </summary>
    public interface ITicket : IList<ScanEntry>
    {
        TicketData Data { get; }

        IList<Item> Items { get; }

        ITicketProcessor TicketProcessor { get; }

        /// <summary>
        /// Scans an item via the <see cref="ScanEntry"/> and
        /// adds the item(s) to the ticket.
        /// </summary>
        /// <remarks>
        /// The data has not been updated on the server.
        /// </remarks>
        /// <param name="entry">The scan entry to append.</param>
        /// <returns>The result of the operation including the <see cref="ScanEntry" />
        /// that was ultimately used to forward the request.</returns>
        /// <exception cref="ArgumentNullException">The parameter <paramref name="entry" /> is null.</exception>
        TicketResponse Add(ScanEntry entry);

        /// <summary>
        /// Retrieves all the matching parent <see cref="Item"/> for
        /// a specific <see cref="ScanEntry"/>.
        /// </summary>
        /// <param name="entry">The entry for which to retrieve the parent items.</param>
        /// <returns>The collection of items belonging to the scan entry, or an empty collection if none are found.</returns>
        /// <exception cref="ArgumentNullException">The parameter <paramref name="entry" /> is null.</exception>
        IEnumerable<Item> GetItems(ScanEntry entry);

        /// <summary>
        /// Retrieves all the matching parent <see cref="Item"/> for
        /// a specific <see cref="ScanEntry"/> and specific <see cref="ItemType"/>.
        /// </summary>
        /// <param name="itemType">Specify the type of items to return.</param>
        /// <param name="entry">The entry for which to retrieve the parent items.</param>
        /// <returns>The collection of items belonging to the scan entry and item type, or an empty collection if none are found.</returns>
        /// <exception cref="ArgumentNullException">The parameter <paramref name="entry" /> is null.</exception>
        IEnumerable<Item> GetItems(ScanEntry entry, ItemType itemType);

        /// <summary>
        /// Scans an item via the <see cref="ScanEntry"/> and
        /// inserts the item(s) to the ticket at the specified
        /// <paramref name="index" />.
        /// </summary>
        /// <remarks>
        /// The data has not been updated on the server.
        /// </remarks>
        /// <param name="index">The index at which to insert the entry.</param>
        /// <param name="entry">The scan entry to insert.</param>
        /// <returns>The result of the operation including the <see cref="ScanEntry" />
        /// that was ultimately used to forward the request.</returns>
        /// <exception cref="ArgumentNullException">The parameter <paramref name="entry" /> is null.</exception>
        /// <exception cref="ArgumentOutOfRangeException">The parameter <paramref name="index" /> is out of range.</exception>
        TicketResponse Insert(int index, ScanEntry entry);

        /// <summary>
        /// Attempts to modifies the quantity of the specified <see cref="ScanEntry" />
        /// to the specified value.
        /// </summary>
        /// <remarks>
        /// Increasing quantities are not allowed past the max individually allowed
        /// items for a given <see cref="ItemType.Regular" />.
        /// <para>
        /// Setting the quantity to 0 will remove the scan entry.
        /// </para>
        /// </remarks>
        /// <param name="entry">The entry for which to modify the quantity.</param>
        /// <param name="quantity">The new quantity for the entry.</param>
        /// <returns>The result of the operation including the <see cref="ScanEntry" />
        /// that was ultimately used to forward the request.</returns>
        /// <exception cref="ArgumentNullException">The parameter <paramref name="entry" /> is null.</exception>
        /// <exception cref="ArgumentException">The parameter <paramref name="entry" /> is not within the ticket.</exception>
        /// <exception cref="ArgumentOutOfRangeException">The parameter <paramref name="quantity" /> is out of range.</exception>
        TicketResponse ModifyQuantity(ScanEntry entry, int quantity);

        /// <summary>
        /// Removes the item via scan entry. When an entry has multiple <see cref="Item"/> within, 
        /// the entry will be removed.
        /// </summary>
        /// <remarks>
        /// The data has not been updated on the server.
        /// </remarks>
        /// <param name="item">The scan entry to remove from the ticket.</param>
        /// <returns>The result of the operation.</returns>
        /// <exception cref="ArgumentNullException">The parameter <paramref name="item" /> is null.</exception>
        /// <exception cref="ArgumentException">The parameter <paramref name="item" /> is not within the ticket.</exception>
        TicketResult Remove(ScanEntry item);

        /// <summary>
        /// Removes the item in the ticket at the specified index.
        /// When an entry at a given index has multiple <see cref="Item"/> within, 
        /// the entry will be removed.
        /// </summary>
        /// <remarks>
        /// The data has not been updated on the server.
        /// </remarks>
        /// <param name="index">The index of the entry to remove.</param>
        /// <returns>True if removal was successful, otherwise false.</returns>
        /// <exception cref="ArgumentOutOfRangeException">The parameter <paramref name="index" /> is out of range.</exception>
        TicketResult RemoveAt(int index);

        /// <summary>
        /// Replaces the scan entry item at the specified index with the specified scan entry.
        /// </summary>
        /// <remarks>
        /// The data has not been updated on the server.
        /// </remarks>
        /// <param name="index">The index of the entry to replace.</param>
        /// <param name="entry">The new scan entry to store at this ticket index location.</param>
        /// <returns>The result of the operation including in case of error the original <see cref="ScanEntry" />
        /// that threw a fault from the service.</returns>
        /// <exception cref="ArgumentNullException">The parameter <paramref name="entry" /> is null.</exception>
        /// <exception cref="ArgumentOutOfRangeException">The parameter <paramref name="index" /> is out of range.</exception>
        TicketResponse Replace(int index, ScanEntry entry);
    }
}
