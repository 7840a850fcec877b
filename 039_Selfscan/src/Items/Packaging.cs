/*
 * Immutable value that records a product's package kind, unit count and container item. Every
 * constructor chains down to the four-argument one, which sets capacity to 0 and the container to
 * none for a None package type and turns null descriptions into an empty array. Equality checks
 * type, then capacity and container reference, and never looks at the descriptions.
 */
#region Usings

using System;
using System.Collections.Generic;

#endregion

namespace Selfscan.Items
{
    public struct Packaging : IEquatable<Packaging>
    {
        #region Properties

        public static Packaging None
        {
            get
            {
                return none;
            }
        }

        #endregion

        #region Methods

        public Packaging(PackageType type, int capacity, ItemReference containerReference,
            ItemDescription[] containerDescriptions)
            : this()
        {
            Type = type;
            // For example, new Packaging(PackageType.None, 12, someRef) ends with Capacity 0 and
            // ContainerReference set to ItemReference.None, so it equals Packaging.None.
            Capacity = type == PackageType.None ? 0 : capacity;
            ContainerReference = type == PackageType.None ? ItemReference.None : containerReference;
            ContainerDescriptions = containerDescriptions ?? new ItemDescription[0];
        }

        public Packaging(PackageType type, int capacity, ItemReference containerReference)
            : this(type, capacity, containerReference, new ItemDescription[0])
        {
        }

        public Packaging(PackageType type, int capacity)
            : this(type, capacity, ItemReference.None)
        {
        }

        public PackageType Type { get; private set; }
        public int Capacity { get; private set; }
        public ItemReference ContainerReference { get; private set; }
        public ItemDescription[] ContainerDescriptions { get; private set; }

        [Obsolete]
        public static bool TryGetContainer(IEnumerable<Packaging> packagings, ItemReference containerReference,
            int capacity, out Packaging match)
        {
            // Returns the first packaging, in enumeration order, whose container reference and
            // capacity both match. Type is not checked; if nothing matches, the out value is None.
            foreach (var p in packagings)
                if (p.ContainerReference == containerReference && p.Capacity == capacity)
                {
                    match = p;

                    return true;
                }

            match = Packaging.None;

            return false;
        }

        public static bool operator ==(Packaging x, Packaging y)
        {
            return x.Equals(y);
        }

        public static bool operator !=(Packaging x, Packaging y)
        {
            return !x.Equals(y);
        }

        public override bool Equals(object obj)
        {
            return obj is Packaging && Equals((Packaging)obj);
        }

        public override int GetHashCode()
        {
            // Only ContainerReference is hashed. Equal non-None values share it, and None-type
            // values built by the constructors all carry ItemReference.None, so equal values hash
            // alike.
            return ContainerReference.GetHashCode();
        } //assume individual packages won't match by themselves

        public bool Equals(Packaging other)
        {
            if (Type != other.Type)
                return false;

            // Any two None-type packagings are equal, whatever their other fields hold.
            if (Type == PackageType.None)
                return true;

            if (Capacity != other.Capacity)
                return false;

            if (ContainerReference != other.ContainerReference)
                return false;

            return true;
        }

        #endregion

        #region Variables

        /// <summary>
        /// Built through the two-argument constructor, so its descriptions are an empty array
        /// rather than null.
        /// </summary>
        private static readonly Packaging none = new Packaging(PackageType.None, 0);

        #endregion
    }
}
