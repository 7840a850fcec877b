/*
 * Describes the ticket a self-scan session is building: an immutable record of when it began,
 * which customer and store it is for, its language, and a collection of extra attributes, two of
 * whose keys are named as constants. The start time is cut to whole seconds on construction, and a
 * hash is computed from it there and kept in a field. Public constructors supply the current local
 * time and, when none is given, an empty attribute collection. Equality looks at the date and time
 * of day to the second and the three identifying strings, while attributes, and with them ItemCapacity,
 * play no part in it.
 */
using System;
using Velrenia.Selfscan.Attributes;

namespace Velrenia.Selfscan
{
    /// <summary>
    /// Metadata about what this ticket represents.
    /// </summary>
    public sealed class TicketMetaData : IEquatable<TicketMetaData>
    {
        /// <summary>
        /// Defines all of the known special attribute names.
        /// </summary>
        public static class SpecialAttributeNames
        {
            /// <summary>
            /// Specifies how many items the UI can handle.
            /// </summary>
            public const string ItemCapacity = "ItemCapacity";

            /// <summary>
            /// Specifies a number from a wall.
            /// </summary>
            public const string ScannerWallCardNumber = "ScannerWallCardNumber";
        }

        /// <summary>
        /// Time this attempt to create a ticket began.
        /// </summary>
        public DateTime Started { get; private set; }

        /// <summary>
        /// Customer Id, if this is applicable to the ticket.
        /// </summary>
        public String CustomerId { get; private set; }

        /// <summary>
        /// Store Id, if this is applicable to the ticket.
        /// </summary>
        public String StoreId { get; private set; }

        /// <summary>
        /// ISO 639-1 Code representing which language to handle the ticket in.
        /// </summary>
        public String Language { get; private set; }

        /// <summary>
        /// Number of items this device can handle (e.g. how many items can the self service bags hold)
        /// </summary>
        public int ItemCapacity
        {
            // Looked up in the attribute collection under the ItemCapacity key on every read, with
            // 0 passed as the fallback value; nothing is cached on the instance.
            get { return this.Attributes.GetValueOrDefault(SpecialAttributeNames.ItemCapacity, 0); }
        }

        /// <summary>
        /// Extended attributes about this equipment, to help uniquely identify it
        /// </summary>
        public ReadOnlyAttributeCollection Attributes { get; private set; }

        /// <summary>
        /// Set once in the constructor and returned unchanged by GetHashCode; it is the hash of the
        /// formatted start time, so it covers the date as well as hour, minute and second.
        /// </summary>
        private int hashCode;

        /// <summary>
        /// Creates a new instance of TicketMetaData.
        /// </summary>
        /// <param name="customerId">Customer Id, if this is applicable to the ticket</param>
        /// <param name="storeId">Store Id, if this is applicable to the ticket</param>
        /// <param name="language">ISO 639-1 Code representing which language to handle the ticket in</param>
        public TicketMetaData(String customerId, String storeId, String language)
            : this(DateTime.Now, customerId, storeId, language, new ReadOnlyAttributeCollection()) { }

        /// <summary>
        /// Creates a new instance of TicketMetaData.
        /// </summary>
        /// <param name="customerId">Customer Id, if this is applicable to the ticket</param>
        /// <param name="storeId">Store Id, if this is applicable to the ticket</param>
        /// <param name="language">ISO 639-1 Code representing which language to handle the ticket in</param>
        /// <param name="attributes">Extended attributes about this equipment, to help uniquely identify it</param>
        public TicketMetaData(String customerId, String storeId, String language, ReadOnlyAttributeCollection attributes)
            : this(DateTime.Now, customerId, storeId, language, attributes) { }

        /// <summary>
        /// Creates a new instance of TicketMetaData.
        /// </summary>
        /// <param name="started">Time this attempt to create a ticket began</param>
        /// <param name="customerId">Customer Id, if this is applicable to the ticket</param>
        /// <param name="storeId">Store Id, if this is applicable to the ticket</param>
        /// <param name="language">ISO 639-1 Code representing which language to handle the ticket in</param>
        /// <param name="attributes">Extended attributes about this equipment, to help uniquely identify it</param>
        internal TicketMetaData(DateTime started, String customerId, String storeId, String language, ReadOnlyAttributeCollection attributes)
        {
            // Subtracts the Millisecond component, so a start of 10:15:30.456 is stored as
            // 10:15:30; this runs first so that both Started and the hash see the trimmed value.
            started = started.AddMilliseconds(-started.Millisecond);

            // Establish Members
            Started = started;
            // The "u" pattern writes yyyy-MM-dd HH:mm:ssZ from the value as given, without
            // converting it to universal time, so any two starts within the same second give the
            // same string and hash.
            this.hashCode = started.ToString("u").GetHashCode(); // Established immediately because of precision problems with serializers (i.e. , DataContractJsonSerializer)
            CustomerId = customerId;
            StoreId = storeId;
            Language = language;
            Attributes = attributes;
        }

        /// <summary>
        /// Determines equality with the supplied object.
        /// </summary>
        /// <param name="obj">Object being checked for equality</param>
        /// <returns>True, if the object is equal.  False, otherwise.</returns>
        public override bool Equals(Object obj)
        {
            // Any object that is not a TicketMetaData becomes null through the as cast and so
            // compares false.
            return Equals(obj as TicketMetaData);
        }

        /// <summary>
        /// Returns a hash code based on the start time.
        /// </summary>
        /// <returns>32-bit signed integer hash code.</returns>
        public override int GetHashCode()
        {
            // Returns the value stored at construction rather than recomputing it from Started.
            return this.hashCode;
        }

        /// <summary>
        /// Determines equality with the supplied object.
        /// </summary>
        /// <param name="other">Object being checked for equality.</param>
        /// <returns>True, if the object is equal.  False, otherwise.</returns>
        public bool Equals(TicketMetaData other)
        {
            if (other == null) return false;
            // The date, hour, minute and second of Started are compared, so 09:00:05 on one day and
            // 09:00:05 on another day do not match here.
            if (this.Started.Date != other.Started.Date ||
                this.Started.Hour != other.Started.Hour ||
                this.Started.Minute != other.Started.Minute ||
                this.Started.Second != other.Started.Second) return false;
            // The static String.Equals compares ordinally and treats two nulls as equal, so
            // tickets with no customer, store or language still match each other on those fields.
            if (!String.Equals(this.CustomerId, other.CustomerId)) return false;
            if (!String.Equals(this.StoreId, other.StoreId)) return false;
            if (!String.Equals(this.Language, other.Language)) return false;

            return true;
        }
    }
}
