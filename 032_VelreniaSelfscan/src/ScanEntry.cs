/*
 * Holds one scanned item as an immutable value whose identity is its Id alone. Every public
 * constructor fills in whatever the caller leaves out: a new id from UniqueIdGenerator, the
 * current local time, a quantity of 1 or Packaging.None. It then forwards to one of two internal
 * constructors that set the properties, which have private setters assigned nowhere else. Two
 * entries are equal exactly when their Ids match ordinally, whatever their barcode, quantity or
 * time, and GetHashCode hashes the same Id, so hashed collections agree with Equals.
 */
using System;
using Velrenia.Barcodes.Aim;
using Velrenia.Selfscan.Attributes;

namespace Velrenia.Selfscan
{
    /// <summary>
    /// Represents a single scan entry to include in a ticket.
    /// </summary>
    public sealed class ScanEntry : IEquatable<ScanEntry>
    {
        /// <summary>
        /// Secondary unique identifier of this scan entry, in case the source of scanning can include identical transactions.
        /// </summary>
        public String Id { get; private set; }

        /// <summary>
        /// Quantity of items from this entry.
        /// </summary>
        public Int32 Quantity { get; private set; }

        /// <summary>
        /// Attributes to help store information about the scanned item.
        /// </summary>
        public ReadOnlyAttributeCollection Attributes { get; private set; }

        /// <summary>
        /// Time of scanning.
        /// </summary>
        public DateTime Timestamp { get; private set; }

        /// <summary>
        /// The barcode that was scanned.
        /// </summary>
        public AimBarcode Barcode { get; private set; }

        /// <summary>
        /// How the item was packaged when it was scanned.
        /// </summary>
        public Packaging Packaging { get; private set; }

        /// <summary>
        /// Creates a new, immutable ScanEntry.
        /// </summary>
        /// <param name="barcode">Scanned barcode</param>
        public ScanEntry(AimBarcode barcode)
            : this(UniqueIdGenerator.CreateUniqueId(), DateTime.Now, 1, barcode, Packaging.None) { }

        /// <summary>
        /// Creates a new, immutable ScanEntry.
        /// </summary>
        /// <param name="quantity">Number of times the barcode was scanned</param>
        /// <param name="barcode">Scanned barcode</param>
        /// <param name="packaging">How the item was packaged</param>
        public ScanEntry(Int32 quantity, AimBarcode barcode, Packaging packaging)
            : this(UniqueIdGenerator.CreateUniqueId(), DateTime.Now, quantity, barcode, packaging) { }

        /// <summary>
        /// Creates a new, immutable ScanEntry.
        /// </summary>
        /// <param name="quantity">Number of times the barcode was scanned</param>
        /// <param name="barcode">Scanned barcode</param>
        /// <param name="packaging">How the item was packaged</param>
        /// <param name="attributes">Attributes to help store information about the scanned item</param>
        public ScanEntry(Int32 quantity, AimBarcode barcode, Packaging packaging, ReadOnlyAttributeCollection attributes)
            : this(UniqueIdGenerator.CreateUniqueId(), DateTime.Now, quantity, barcode, packaging, attributes) { }

        /// <summary>
        /// Creates a new, immutable ScanEntry.
        /// </summary>
        /// <param name="timestamp">Time the entry was recorded</param>
        /// <param name="quantity">Number of times the barcode was scanned</param>
        /// <param name="barcode">Scanned barcode</param>
        /// <param name="packaging">How the item was packaged</param>
        /// <param name="attributes">Attributes to help store information about the scanned item</param>
        public ScanEntry(DateTime timestamp, Int32 quantity, AimBarcode barcode, Packaging packaging, ReadOnlyAttributeCollection attributes)
            : this(UniqueIdGenerator.CreateUniqueId(), timestamp, quantity, barcode, packaging, attributes) { }

        /// <summary>
        /// Reached from the shorter public constructors; it does not take attributes but creates a
        /// new empty collection, so entries made this way never share an attribute collection with
        /// each other.
        /// </summary>
        internal ScanEntry(String id, DateTime timestamp, Int32 quantity, AimBarcode barcode, Packaging packaging)
        {
            Id = id;
            Timestamp = timestamp;
            Quantity = quantity;
            Barcode = barcode;
            Packaging = packaging;
            Attributes = new ReadOnlyAttributeCollection();
        }

        /// <summary>
        /// Unlike the five-argument overload, this one rejects a null id before any property is
        /// set, and it stores the reference to the given attribute collection as passed.
        /// </summary>
        internal ScanEntry(String id, DateTime timestamp, Int32 quantity, AimBarcode barcode, Packaging packaging, ReadOnlyAttributeCollection attributes)
        {
            if (id == null) throw new ArgumentNullException(nameof(id));

            Id = id;
            Timestamp = timestamp;
            Quantity = quantity;
            Barcode = barcode;
            Packaging = packaging;
            Attributes = attributes;
        }

        /// <summary>
        /// Determines equality with the supplied object.
        /// </summary>
        /// <param name="other">Object being checked for equality.</param>
        /// <returns>True, if the object is equal.  False, otherwise.</returns>
        public bool Equals(ScanEntry other)
        {
            // ScanEntry defines no == operator, so this is a reference test against null; a null
            // other is never equal.
            if (other == null)
            {
                return false;
            }

            // Ordinal comparison is case-sensitive and ignores culture, so ids "a1" and "A1"
            // differ; two scans of the same barcode with different ids are unequal, while the same
            // id with different data is equal.
            return other.Id.Equals(Id, StringComparison.Ordinal);
        }

        /// <summary>
        /// Determines equality with the supplied object.
        /// </summary>
        /// <param name="obj">Object being checked for equality</param>
        /// <returns>True, if the object is equal.  False, otherwise.</returns>
        public override bool Equals(Object obj)
        {
            // The as cast yields null for null or any object that is not a ScanEntry, which the
            // typed Equals turns into false.
            return Equals(obj as ScanEntry);
        }

        /// <summary>
        /// Returns the Id's hash code.
        /// </summary>
        /// <returns>32-bit signed integer hash code.</returns>
        public override Int32 GetHashCode()
        {
            // Depends only on Id, matching Equals, and since Id cannot change after construction
            // an entry keeps its hash while it sits in a set or dictionary.
            return Id.GetHashCode();
        }
    }
}
