/*
 * Immutable value that records how a scanned item is packed: its kind, unit count and container
 * item, as Selfscan.Items.Packaging does for the legacy engine. Every constructor chains down to
 * the four-argument one, which sets capacity to 0 and the container to none for the None type and
 * turns null descriptions into an empty array. Equality checks type, then capacity and container
 * reference, and never looks at the descriptions.
 */
using System;

namespace Velrenia.Selfscan
{
    /// <summary>
    /// Represents the packaging of a scanned item.
    /// </summary>
    public struct Packaging : IEquatable<Packaging>
    {
        private static readonly Packaging none = new Packaging(PackagingType.None, 0, ItemReference.None);

        public Packaging(PackagingType type, int capacity, ItemReference containerReference, ItemDescription[] containerDescriptions)
            : this()
        {
            Type = type;
            Capacity = type == PackagingType.None ? 0 : capacity;
            ContainerReference = type == PackagingType.None ? ItemReference.None : containerReference;
            ContainerDescriptions = containerDescriptions ?? new ItemDescription[0];
        }

        public Packaging(PackagingType type, int capacity, ItemReference containerReference)
            : this(type, capacity, containerReference, new ItemDescription[0])
        {
        }

        /// <summary>
        /// Gets the packaging of an item that is not packed.
        /// </summary>
        public static Packaging None
        {
            get { return none; }
        }

        public PackagingType Type { get; private set; }

        public int Capacity { get; private set; }

        public ItemReference ContainerReference { get; private set; }

        public ItemDescription[] ContainerDescriptions { get; private set; }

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
            return ContainerReference.GetHashCode();
        }

        public bool Equals(Packaging other)
        {
            if (Type != other.Type)
                return false;

            if (Type == PackagingType.None)
                return true;

            return Capacity == other.Capacity && ContainerReference == other.ContainerReference;
        }
    }
}
