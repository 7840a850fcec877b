/*
 * Splits packaging definitions into container and non-container groups, then builds the lists a
 * caller chooses from: every container, the customer-selectable containers sorted by
 * SortPackagings, and Selectable, which is those containers with a no-container entry put in
 * front. When fullContainersOnly is false, a full container item is offered only if no regular
 * container shares its ContainerReference. All results are computed once in the constructor and
 * exposed through properties with private setters.
 */
using System.Collections.Generic;

namespace Selfscan.Items
{
    public sealed class EligiblePackagings
    {
        /// <summary>
        /// Orders Container entries ahead of every other type, and within each of the two groups by
        /// ascending Capacity; for example Multipack 4, Container 24, FullContainerItem 12,
        /// Container 6 becomes Container 6, Container 24, Multipack 4, FullContainerItem 12.
        /// List.Sort is not stable, so entries of equal rank may swap.
        /// </summary>
        private static void SortPackagings(List<Packaging> multipacks)
        {
            multipacks.Sort((left, right) =>
            {
                if (left.Type == PackageType.Container)
                {
                    if (right.Type == PackageType.Container)
                    {
                        return left.Capacity.CompareTo(right.Capacity);
                    }
                    return -1;
                }
                if (right.Type == PackageType.Container)
                {
                    return 1;
                }
                return left.Capacity.CompareTo(right.Capacity);
            });
        }

        public EligiblePackagings(IEnumerable<Packaging> packagingDefinitions, bool fullContainersOnly)
        {
            var fullContainers = new List<Packaging>();
            var regularContainers = new List<Packaging>();
            var noContainers = new List<Packaging>();

            foreach (var definition in packagingDefinitions)
            {
                // Multipack shares the regular bucket with Container; every type other than the
                // three named ones, not only None, ends up in noContainers.
                switch (definition.Type)
                {
                    case PackageType.FullContainerItem:
                        fullContainers.Add(definition);
                        break;
                    case PackageType.Container:
                    case PackageType.Multipack:
                        regularContainers.Add(definition);
                        break;
                    default:
                        noContainers.Add(definition);
                        break;
                }
            }

            //Regular containers and their full container items
            var containers = new List<Packaging>(regularContainers.Count + fullContainers.Count);
            // Containers keeps input order within each bucket, regular before full, and is never
            // sorted.
            containers.AddRange(regularContainers);
            containers.AddRange(fullContainers);
            this.Containers = containers;

            // All selectable containers
            var selectableContainers = fullContainersOnly
                ? new List<Packaging>(fullContainers)
                : CombineFullAndRegularContainersToSelectable(fullContainers, regularContainers);
            SortPackagings(selectableContainers);
            this.SelectableContainers = selectableContainers;

            // Selectable containers + no-container indication
            var selectable = new List<Packaging>(selectableContainers);
            if (noContainers.Count == 0)
            {
                // With no explicit no-container definition one is made up whose capacity is the
                // largest of all containers, floored at 1: capacities 6 and 24 give 24, and no
                // containers give 1.
                int capacity = 1;
                foreach (var container in containers)
                {
                    capacity = System.Math.Max(capacity, container.Capacity);
                }
                this.NoContainer = new Packaging(PackageType.None, capacity, ItemReference.None);
            }
            else
            {
                // Only the first non-container definition is used; any others are dropped.
                this.NoContainer = noContainers[0];
            }

            if (selectable.Count == 0)
            {
                this.Smallest = this.NoContainer;
                this.Largest = this.NoContainer;
            }
            else
            {
                // Smallest and Largest are the ends of the sort order, not the capacity extremes:
                // Container 24 and Multipack 4 give Smallest Container 24 and Largest Multipack 4.
                this.Smallest = selectable[0];
                this.Largest = selectable[selectable.Count - 1];
            }
            // Inserted only after Smallest and Largest are picked, so the no-container entry
            // becomes neither unless nothing else is selectable; Selectable therefore always holds
            // at least one entry.
            selectable.Insert(0, this.NoContainer);
            this.Selectable = selectable;
        }

        /// <summary>
        /// Selectable, but only relevant information
        /// </summary>
        /// <param name="fullContainers">Full container items</param>
        /// <param name="regularContainers">Regular containers</param>
        /// <returns>Containers that are selectable</returns>
        private static List<Packaging> CombineFullAndRegularContainersToSelectable(List<Packaging> fullContainers, List<Packaging> regularContainers)
        {
            var unfilteredContainers = new List<Packaging>(regularContainers);
            foreach (var fullContainer in fullContainers)
            {
                var hasRegularContainer = false;
                // Searches the growing list, so a full container is also skipped when an earlier
                // full container with the same ContainerReference was already added; of several
                // such items only the first survives.
                foreach (var container in unfilteredContainers)
                {
                    if (container.ContainerReference == fullContainer.ContainerReference)
                    {
                        hasRegularContainer = true;
                        break;
                    }
                }

                if (!hasRegularContainer)
                {
                    unfilteredContainers.Add(fullContainer);
                }
            }
            return new List<Packaging>(unfilteredContainers);
        }

        /// <summary>
        /// The minimum selectable/selected container
        /// </summary>
        public Packaging NoContainer { get; private set; }

        /// <summary>
        /// Smallest selectable container
        /// </summary>
        public Packaging Smallest { get; private set; }

        /// <summary>
        /// Largest selectable container
        /// </summary>
        public Packaging Largest { get; private set; }

        /// <summary>
        /// All selectable containers
        /// </summary>
        public List<Packaging> Selectable { get; private set; }

        /// <summary>
        /// All containers
        /// </summary>
        public List<Packaging> Containers { get; private set; }

        /// <summary>
        /// All containers that are selectable by the customer.
        /// </summary>
        public List<Packaging> SelectableContainers { get; private set; }
    }
}
