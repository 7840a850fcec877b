using System;
using Selfscan.Attributes;

namespace Selfscan.Items
{
    public sealed class ItemDefinition : IEquatable<ItemDefinition>
    {
        public ItemDefinition()
        {
            this.AdditionalItems = new ItemDefinition[] { };
            this.Attributes = new AttributeCollection();
            this.Packagings = new Packaging[] { };
            this.Department = String.Empty;
            this.DepositItems = new ItemDefinition[] { };
            this.Identity = String.Empty;
            this.PriceModifiers = new PriceModifier[] { };
            this.SoftlinkAll = new ItemReference[] { };
            this.SoftlinkChoice = new ItemReference[] { };
            this.Descriptions = new ItemDescription[] { };
            this.Expires = DateTime.MaxValue;
        }


        public String Id { get; set; }

        public AttributeCollection Attributes { get; set; }

        public ItemDescription[] Descriptions { get; set; }

        public String Department { get; set; }

        public String Identity { get; set; }

        public ItemDefinition[] AdditionalItems { get; set; }

        public ItemDefinition[] DepositItems { get; set; }

        public DateTime Expires { get; set; }

        /// <summary>
        /// The gross regular item price
        /// </summary>
        public Decimal GrossPrice { get; set; }

        public PriceModifier[] PriceModifiers { get; set; }

        public ItemReference[] SoftlinkAll { get; set; }

        public ItemReference[] SoftlinkChoice { get; set; }

        public Packaging[] Packagings { get; set; }

        internal int Version { get; set; }

        /// <summary>
        /// The standardized reference of this item, either a default or desired controlled version.
        /// </summary>
        /// <remarks>
        /// ItemReference parameter usage should be minimized from this element, this property is intended to mostly be used for graphical rendering or to identify a definition in a map structure.
        ///
        /// There are 2 exceptions to the recommended usage: CanScanFullContainer for the UAC SmartCartService and UpdateContainerWith when scanning multi-packs.
        /// </remarks>
        internal ItemReference Reference { get; set; }

        /// <summary>
        /// Tries to look up description for item based on item description type and language specified.
        /// </summary>
        /// <param name="type"> Item Description Type</param>
        /// <param name="preferredLanguage">User preferred language</param>
        /// <param name="defaultLanguage">Kiosk default language</param>
        /// <param name="description">The description, if found</param>
        /// <returns></returns>
        public bool TryGetDescription(ItemDescriptionType type, String preferredLanguage, String defaultLanguage, out String description)
        {
            return ItemDescription.TryGetDescription(this.Descriptions, type, preferredLanguage, defaultLanguage, out description);
        }

        /// <summary>
        /// Compares two item definitions on product level (not including packaging or full value)
        /// </summary>
        /// <param name="other">The item definition to compare with</param>
        /// <returns>True when the products are the same</returns>
        /// <externalApi>Yes</externalApi>
        /// <version>2.12</version>
        public bool Equals(ItemDefinition other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }
            if (other == null)
            {
                return false;
            }
            if (this.Id == null || other.Id == null)
            {
                return false;
            }
            return this.Id.Equals(other.Id, StringComparison.Ordinal);
        }

        public bool EqualsDuringRescan(ItemDefinition other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }
            if (other == null)
            {
                return false;
            }
            String value = "";
            String id1 = String.Empty, id2 = String.Empty;
            if (this.Attributes.TryGetValue("CompareId", out value))
                id1 = value;
            else
            {
                if (this.Id == null)
                {
                    return false;
                }
                id1 = this.Id;
            }

            if (other.Attributes.TryGetValue("CompareId", out value))
                id2 = value;
            else
            {
                if (other.Id == null)
                {
                    return false;
                }
                id2 = other.Id;
            }
            return id1.Equals(id2, StringComparison.Ordinal);
        }
    }
}
