using System.Collections.Generic;

namespace Velrenia.Selfscan
{
    /// <summary>
    /// The eligible packaging definitions for a certain item.
    /// </summary>
    public sealed class EligiblePackagings
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EligiblePackagings"/> class.
        /// </summary>
        /// <param name="packagingDefinitions">The packaging definitions. Any order is OK.</param>
        /// <param name="fullContainersOnly">true to show only full containers; false to show both full and half containers.</param>
        public EligiblePackagings(IEnumerable<Packaging> packagingDefinitions, bool fullContainersOnly)
        {
            var packagings = new List<Packaging>();
            var fullContainers = new List<Packaging>();
            var everythingElse = new List<Packaging>();
            foreach (var packaging in packagingDefinitions)
            {
                switch (packaging.Type)
                {
                    case PackagingType.HalfContainerDeposit:
                    case PackagingType.HalfContainerReturnItem:
                        packagings.Add(packaging);
                        break; 
                    case PackagingType.FullContainerItem:
                        fullContainers.Add(packaging);
                        break; 
                    default:
                        everythingElse.Add(packaging);
                        break;
                }
            }

            // All half and full containers without a "no container".
            var selectable = new List<Packaging>(packagings.Count + fullContainers.Count);
            selectable.AddRange(packagings);
            selectable.AddRange(fullContainers);
            Containers = selectable;

            // Clear half containers if full containers only.
            List<Packaging> containers;
            if (fullContainersOnly)
            {
                containers = new List<Packaging>(fullContainers);
            }
            else
            {
                var temp = new Dictionary<int, Packaging>(packagings.Count);
                foreach (var packaging in packagings)
                {
                    temp[packaging.Capacity] = packaging;
                }

                foreach (var packaging in fullContainers)
                {
                    if (!temp.ContainsKey(packaging.Capacity))
                    {
                        temp[packaging.Capacity] = packaging;
                    }
                }

                containers = new List<Packaging>(temp.Values);
            }

            SortPackagings(containers);
            SelectableContainers = containers;

            // Solve shortest and longest container.
            var selectablePackagings = new List<Packaging>(containers);
            if (everythingElse.Count == 0)
            {
                var capacity = 1;
                foreach (var container in selectable)
                {
                    capacity = System.Math.Max(capacity, container.Capacity);
                }

                NoContainer = new Packaging(PackagingType.None, capacity, ItemReference.None);
            }
            else
            {
                NoContainer = everythingElse[0];
            }

            if (selectablePackagings.Count == 0)
            {
                Smallest = NoContainer;
                Largest = NoContainer;
            }
            else
            {
                Smallest = selectablePackagings[selectablePackagings.Count - 1];
                Largest = selectablePackagings[0];
            }

            selectablePackagings.Insert(0, NoContainer);

            Selectable = selectablePackagings;
        }

        /// <summary>
        /// Sorts from largest to smallest.
        /// </summary>
        /// <param name="list">The list to sort.</param>
        private static void SortPackagings(List<Packaging> list)
        {
            list.Sort((a, b) =>
                {
                    int wrongWay = a.Capacity - b.Capacity;
                    if (wrongWay == 0)
                    {
                        return (int)a.Type - (int)b.Type;
                    }

                    return -wrongWay;
                });
        }

        /// <summary>
        /// Gets the packaging that is equivalent to "no container". 
        /// </summary>
        public Packaging NoContainer { get; }

        /// <summary>
        /// Gets the shortest container, or <see cref="NoContainer"/>.
        /// </summary>
        public Packaging Smallest { get; }

        /// <summary>
        /// Gets the largest container, or <see cref="NoContainer"/>.
        /// </summary>
        public Packaging Largest { get; }

        /// <summary>
        /// Gets all packagings as means of sale, starting with <see cref="NoContainer"/>.
        /// </summary>
        public List<Packaging> Selectable { get; }

        /// <summary>
        /// Gets all half and full containers.
        /// </summary>
        public List<Packaging> Containers { get; }

        /// <summary>
        /// Gets the selectable containers, sorted from largest to smallest.
        /// </summary>
        public List<Packaging> SelectableContainers { get; }
    }
}
