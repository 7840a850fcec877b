/*
 * Wraps a TicketData snapshot and exposes its scan entries as a list, while every change goes
 * through the ITicketProcessor. The processor hands back replacement data through an out
 * parameter, and the ticket swaps m_data only when the result is Success, so a failed call leaves
 * the previous state in place. Insert and ModifyQuantity put a capacity check around the processor
 * call: they count regular, container and additional items against MetaData.ItemCapacity and undo
 * the change when the count ends up above it. The IList members forward to the public methods and
 * drop their result codes. Static factories build or restore tickets, and serialization is passed
 * to TicketDtoMapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velrenia.Selfscan.Attributes;
using Velrenia.Selfscan.DTO;
using Velrenia.Selfscan.DTO.Extensions;
using Velrenia.Selfscan.Processing;

namespace Velrenia.Selfscan
{
    /// <summary>
    /// Class to access and manipulate data of a ticket.
    /// </summary>
    /// @ingroup Processing
    public sealed class Ticket : ITicket, IList<ScanEntry>
    {
        /// <summary>
        /// Only these types are passed to GetItemCount by the capacity checks, so items of any
        /// other type never use up capacity.
        /// </summary>
        private static readonly ItemType[] s_itemTypesWithScanEntry = new[] { ItemType.Regular, ItemType.Container, ItemType.Additional };

        /// <summary>
        /// Replaced as a whole after each successful processor call; Data and Items read whichever
        /// instance is current at the time of access.
        /// </summary>
        private TicketData m_data;

        internal Ticket(ITicketProcessor ticketProcessor, TicketData ticketData)
        {
            TicketProcessor = ticketProcessor;
            m_data = ticketData;
        }

        /// <summary>
        /// Gets the ticket processor.
        /// </summary>
        public ITicketProcessor TicketProcessor { get; private set; }

        /// <summary>
        /// Gets the ticket data.
        /// </summary>
        public TicketData Data => m_data;

        /// <summary>
        /// Gets the items at the current ticket state.
        /// </summary>
        public IList<Item> Items => m_data.Items;

        /// <summary>
        /// Gets the items at the current ticket state for the given scan entry.
        /// </summary>
        public IEnumerable<Item> GetItems(ScanEntry entry)
        {
            foreach (var item in Items)
            {
                // Matches by Equals, so every item linked to the entry is returned. The overload
                // below narrows the result to one ItemType.
                if (item.ScanEntry.Equals(entry))
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// Gets the items at the current ticket state for the given scan entry and item type.
        /// </summary>
        public IEnumerable<Item> GetItems(ScanEntry entry, ItemType itemType)
        {
            foreach (var item in Items)
            {
                if (item.ItemType == itemType && item.ScanEntry.Equals(entry))
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// Returns the index of a scan entry.
        /// </summary>
        public int IndexOf(ScanEntry item)
        {
            return m_data.Entries.IndexOf(item);
        }

        /// <summary>
        /// Indicates whether a scan entry is exists in this ticket.
        /// </summary>
        public bool Contains(ScanEntry item)
        {
            return m_data.Entries.Contains(item);
        }

        /// <summary>
        /// Gets the number of scan entries.
        /// </summary>
        public int Count => m_data.Entries.Count;

        /// <summary>
        /// Returns an enumerator that iterates through the scan entries.
        /// </summary>
        public IEnumerator<ScanEntry> GetEnumerator()
        {
            return m_data.Entries.GetEnumerator();
        }

        /// <summary>
        /// Removes a scan entry from the ticket.
        /// </summary>
        /// <param name="item">
        /// The scan entry to be removed.
        /// </param>
        public TicketResult Remove(ScanEntry item)
        {
            // The position is looked up first, so an entry that is not in the ticket returns
            // ItemNotFound before any attribute is checked.
            var index = m_data.Entries.IndexOf(item);
            if (index < 0)
            {
                return TicketResult.ItemNotFound;
            }

            // Only the first item linked to the entry is checked. A missing AllowRemoval attribute
            // defaults to true, so removal is blocked only when the attribute is present and
            // false.
            var ticketItem = m_data.Items.FirstOrDefault(i => i.ScanEntry.Equals(item));
            if (ticketItem != null && !ticketItem.Attributes.GetValueOrDefault(AssortmentProcessorConstants.AttributeKeyAllowRemoval, true))
            {
                return TicketResult.RemovalNotAllowed;
            }

            return RemoveAt(index);
        }

        /// <summary>
        /// Gets or sets a scan entry at a specific ticket index.
        /// </summary>
        public ScanEntry this[int index]
        {
            get { return m_data.Entries[index]; }
            set
            {
                // The setter removes and then inserts, and puts the old entry back when the insert
                // is refused; use Replace to get a result code.
                var previous = m_data.Entries[index];
                if (RemoveAt(index) == TicketResult.Success && Insert(index, value).Result != TicketResult.Success)
                {
                    Insert(index, previous);
                }
            }
        }

        /// <summary>
        /// Adds a scan entry to the ticket.
        /// </summary>
        void ICollection<ScanEntry>.Add(ScanEntry item)
        {
            Add(item);
        }

        /// <summary>
        /// Adds a scan entry to the ticket.
        /// </summary>
        void IList<ScanEntry>.Insert(int index, ScanEntry item)
        {
            Insert(index, item);
        }

        /// <summary>
        /// Removes a scan entry from the ticket.
        /// </summary>
        bool ICollection<ScanEntry>.Remove(ScanEntry item)
        {
            // Any result other than Success, including RemovalNotAllowed, maps to false.
            return Remove(item) == TicketResult.Success;
        }

        /// <summary>
        /// Removes the scan entry at the specified index of the ticket.
        /// </summary>
        /// <param name="index">
        /// The index of the item to remove.
        /// </param>
        void IList<ScanEntry>.RemoveAt(int index)
        {
            RemoveAt(index);
        }

        /// <summary>
        /// Removes all scan entries from the ticket.
        /// </summary>
        void ICollection<ScanEntry>.Clear()
        {
            // Removes from the end, so the indexes of the remaining entries stay valid while the
            // list shrinks.
            while (m_data.Entries.Count > 0)
            {
                if (RemoveAt(m_data.Entries.Count - 1) != TicketResult.Success)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Copies the scan entries from the ticket to the array.
        /// </summary>
        void ICollection<ScanEntry>.CopyTo(ScanEntry[] array, int arrayIndex)
        {
            m_data.Entries.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Gets a value indicating whether this ticket is read-only.
        /// Returns always <c>false</c>.
        /// </summary>
        bool ICollection<ScanEntry>.IsReadOnly => false;

        /// <summary>
        /// Returns an enumerator that iterates through the scan entries.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Creates a new ticket.
        /// </summary>
        /// <param name="metaData">
        /// The ticket meta data to create.
        /// </param>
        /// <returns>
        /// A <see cref="Ticket"/> object.
        /// </returns>
        public static Ticket Create(TicketMetaData metaData, ITicketProcessor processor)
        {
            // A null processor falls back to DefaultTicketProcessor, and the ticket keeps that
            // processor for all later calls.
            processor = processor ?? new DefaultTicketProcessor();
            var result = processor.Create(metaData, out var data);
            if (result == TicketResult.Success)
            {
                return new Ticket(processor, data);
            }
            // Any result other than Success becomes an exception whose message ends with the
            // result name.
            throw new ApplicationException(
                string.Concat("Die Transaktion konnte nicht begonnen werden. ", result.ToString()));
        }

        /// <summary>
        /// Creates a new ticket.
        /// </summary>
        public static Ticket Create(TicketData ticketData, ITicketProcessor processor)
        {
            // Wraps the given data directly. No processor call is made and no default processor is
            // substituted.
            return new Ticket(processor, ticketData);
        }

        /// <summary>
        /// Continues an existing ticket.
        /// </summary>
        public static Ticket Continue(string id, ITicketProcessor ticketProcessor)
        {
            ticketProcessor = ticketProcessor ?? new DefaultTicketProcessor();
            // Loads stored data by id. On failure the exception message carries both the id and
            // the result name.
            var result = ticketProcessor.Get(id, out var data);
            if (result == TicketResult.Success)
            {
                return new Ticket(ticketProcessor, data);
            }
            
            throw new ApplicationException("Die Transaktion mit der Referenz "+id+" konnte nicht fortgesetzt werden. Fehler: " + result.ToString());
        }

        /// <summary>
        /// Serializes the complete ticket for an API response.
        /// </summary>
        /// <returns>
        /// A ticket DTO.
        /// </returns>
        public TicketDTO SerializeResponseData()
        {
            // Only response serialization receives the processor. The Synchronize documentation
            // says to call it before this method.
            return TicketDtoMapper.SerializeResponseData(m_data, TicketProcessor);
        }

        /// <summary>
        /// Serializes the ticket for a API requests.
        /// </summary>
        /// <returns>
        /// A ticket DTO.
        /// </returns>
        public TicketDTO SerializeRequestData()
        {
            return TicketDtoMapper.SerializeRequestData(m_data);
        }

        /// <summary>
        /// Serializes the ticket for a stateless API.
        /// </summary>
        /// <returns>
        /// A ticket DTO.
        /// </returns>
        public TicketDTO SerializeStatelessData()
        {
            return TicketDtoMapper.SerializeStatelessData(m_data);
        }

        /// <summary>
        /// Deserializes the complete ticket from an API request.
        /// </summary>
        /// <param name="processor">A ticket processor.</param>
        /// <param name="dto">A ticket DTO.</param>
        /// <returns></returns>
        public static Ticket DeserializeRequestData(ITicketProcessor processor, TicketDTO dto)
        {
            processor = processor ?? new DefaultTicketProcessor();
            // Request deserialization passes the processor to the mapper, while response
            // deserialization passes the caller's state object instead.
            return new Ticket(processor, TicketDtoMapper.DeserializeRequestData(dto, processor));
        }

        /// <summary>
        /// Deserializes the complete ticket from an API response.
        /// </summary>
        public static Ticket DeserializeResponseData(ITicketProcessor processor, TicketDTO dto)
        {
            return DeserializeResponseData(processor, dto, null);
        }

        /// <summary>
        /// Deserializes the complete ticket from an API response.
        /// </summary>
        public static Ticket DeserializeResponseData(ITicketProcessor processor, TicketDTO dto, object state)
        {
            processor = processor ?? new DefaultTicketProcessor();
            return new Ticket(processor, TicketDtoMapper.DeserializeResponseData(dto, state));
        }

        /// <summary>
        /// Adds a scan entry to the ticket.
        /// </summary>
        /// <remarks>
        /// The scan entry will be added at the end of the ticket.
        /// </remarks>
        public TicketResponse Add( ScanEntry entry )
        {
            // Appending is done by inserting at index Count, so both paths share the same capacity
            // checks.
            int index = m_data.Entries.Count;
            return Insert( index, entry );
        }

        /// <summary>
        /// Adds a scan entry to the ticket at given index.
        /// </summary>
        public TicketResponse Insert( int index, ScanEntry entry )
        {
            int maxItemCapacity = m_data.MetaData.ItemCapacity;
            // Pre-check: with capacity 10 and 10 counted items the insert is refused outright. A
            // capacity of zero or less turns off both checks.
            if ( WouldItemCapacityOverlap( m_data, maxItemCapacity ) )
            {
                return new TicketResponse( TicketResult.InsufficientItemCapacity, entry );
            }
            var response = TicketProcessor.Insert( m_data, index, entry, out var data );
            if ( response.Result == TicketResult.Success )
            {
                // The new data is adopted only on Success; on any other result m_data stays as it
                // was.
                m_data = data;
            }
            // Post-check on the processor output, since one entry can add several items. For
            // example, with capacity 10 and 9 items, an entry that adds 3 items gives 12. The
            // entry at index is then removed again and InsufficientItemCapacity is returned.
            if ( response.Result == TicketResult.Success && ItemCapacityOverlaps( data, maxItemCapacity ) )
            {
                RemoveAt( index );
                return new TicketResponse( TicketResult.InsufficientItemCapacity, entry );
            }
            return response;
        }

        private bool WouldItemCapacityOverlap(TicketData d, int maxItemCount)
        {
            // True when the count is already at or above the limit, meaning there is no room for
            // even one more item.
            return maxItemCount > 0 && !(d.GetItemCount( s_itemTypesWithScanEntry ) < maxItemCount);
        }

        private bool ItemCapacityOverlaps( TicketData d, int maxItemCount )
        {
            // True only when the count strictly exceeds the limit; reaching it exactly is allowed.
            return maxItemCount > 0 && d.GetItemCount( s_itemTypesWithScanEntry ) > maxItemCount;
        }

        /// <summary>
        /// Replaces a scan entry at the given index.
        /// </summary>
        /// <param name="index">
        /// The index of the scan entry that has to be replaced.
        /// </param>
        /// <param name="entry">
        /// The new scan entry that will be placed at the index after replacing.
        /// </param>
        /// <returns>
        /// A <see cref="TicketResponse"/> object.
        /// </returns>
        public TicketResponse Replace(int index, ScanEntry entry)
        {
            // The new entry goes in first and pushes the old one to index + 1. A refused insert
            // therefore leaves the old entry untouched.
            var response = Insert(index, entry);
            if (response.Result != TicketResult.Success)
            {
                return response;
            }
            // Removes the old entry. If that fails, the new entry is taken out again so only the
            // old one remains, and the removal result is reported.
            var result = RemoveAt(index + 1);
            if (result != TicketResult.Success)
            {
                RemoveAt(index);
                return new TicketResponse(result, entry);
            }
            return response;
        }

        /// <summary>
        /// Removes the scan entry at the index.
        /// </summary>
        /// <param name="index">
        /// The index of the scan entry that has to be removed.
        /// </param>
        /// <returns>
        /// A <see cref="TicketResult"/> value.
        /// </returns>
        public TicketResult RemoveAt(int index)
        {
            // The processor does the removal; m_data is replaced only when it reports Success.
            var result = TicketProcessor.RemoveAt(m_data, index, out var data);
            if (result != TicketResult.Success)
            {
                return result;
            }
            m_data = data;
            return TicketResult.Success;
        }

        /// <summary>
        /// Modifies the quantity of an item in the ticket.
        /// Multiple items are inserted or removed as necessary.
        /// </summary>
        /// <param name="entry">
        /// The scan entry for which an item has to modified. It will be inserted if not present and a quantity greater zero.
        /// </param>
        /// <param name="quantity">
        /// The new quantity for the item.
        /// </param>
        /// <returns>
        /// A <see cref="TicketResponse"/> object.
        /// </returns>
        public TicketResponse ModifyQuantity(ScanEntry entry, int quantity)
        {
            TicketResponse result;
            // Negative quantities are rejected, while zero passes on to the processor.
            if (quantity < 0)
            {
                result = new TicketResponse(TicketResult.InvalidQuantity,entry);
            }
            else
            if(entry.Packaging.Type!=PackagingType.None && quantity > entry.Packaging.Capacity)
            {
                result = new TicketResponse(TicketResult.InvalidQuantity,entry);
            }
            else
            {
                // The old quantity is read from the entry passed in. It is used both for the
                // no-change shortcut and for the rollback below.
                int oldQuantity = entry.Quantity;
                int index;
                if (quantity == oldQuantity)
                {
                    // An unchanged quantity returns Success without calling the processor.
                    result = new TicketResponse(TicketResult.Success,entry);
                }
                else
                {
                    index = IndexOf(entry);
                    // An entry that is not found in the ticket returns ItemNotFound, and nothing
                    // is inserted on this path.
                    if (index < 0)
                    {
                        result = new TicketResponse(TicketResult.ItemNotFound,entry);
                    }
                    else
                    {
                        int maxItemCapacity = m_data.MetaData.ItemCapacity;
                        result = TicketProcessor.ModifyQuantity(m_data, index, quantity, out var data);
                        if (result.Result == TicketResult.Success)
                        {
                            m_data = data;
                        }                        
                        // Unlike Insert there is no pre-check: the change is applied first. If the
                        // count then exceeds capacity, the old quantity is set again, and
                        // InsufficientItemCapacity replaces whatever that rollback returned.
                        if (result.Result == TicketResult.Success && ItemCapacityOverlaps(data,maxItemCapacity))
                        {
                            result = TicketProcessor.ModifyQuantity(m_data, index,oldQuantity, out data);
                            if (result.Result == TicketResult.Success)
                            {
                                m_data = data;
                            }
                            result = new TicketResponse(TicketResult.InsufficientItemCapacity, entry);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Synchronizes the ticket with all persisted account and plugin data.
        /// This method has to be called before serializing the ticket for a response.
        /// </summary>
        public TicketResult Synchronize()
        {
            // As with RemoveAt, the old data is kept when the processor reports anything other
            // than Success.
            var result = TicketProcessor.Synchronize(m_data, out var data);
            if (result != TicketResult.Success)
            {
                return result;
            }
            m_data = data;
            return TicketResult.Success;
        }
    }
}
