/*
 * Item definition that serializes under the root element ItemDefinition. It nests full definitions
 * for additional and deposit items, and holds descriptions, packagings, price modifiers and two
 * lists of item references. The constructor gives every array an empty instance, Department an
 * empty string and Expires a far-future sentinel. A freshly built object therefore holds no null
 * in these members, and code can iterate the arrays without checks.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using Velrenia.Selfscan.DTO;

namespace Selfscan.DTO
{
    [XmlRoot("ItemDefinition")]
    public sealed class ItemDefinitionDTO
    {
        /// <summary>
        /// Sentinel timestamp meaning the item does not expire. The constructor and the
        /// DefaultValue on Expires share it, so an item that never expires omits the Expires
        /// element when serialized.
        /// </summary>
        private const string NoExpiration = "99991231235959";

        public ItemDefinitionDTO()
        {
            AdditionalItems = new ItemDefinitionDTO[0];
            Attributes = new AttributeDTO[0];
            Department = string.Empty;
            DepositItems = new ItemDefinitionDTO[0];
            Descriptions = new ItemDescriptionDTO[0];
            Expires = NoExpiration;
            Packagings = new PackagingDTO[0];
            PriceModifiers = new PriceModifierDTO[0];
            SoftlinkAll = new ItemReferenceDTO[0];
            SoftlinkChoice = new ItemReferenceDTO[0];
        }

        /// <summary>
        /// AdditionalItems and DepositItems both nest complete ItemDefinition elements, which makes
        /// the type recursive in XML.
        /// </summary>
        [XmlArrayItem("ItemDefinition")]
        public ItemDefinitionDTO[] AdditionalItems { get; set; }

        [XmlArrayItem("Attribute")]
        public AttributeDTO[] Attributes { get; set; }

        public string Department { get; set; }

        [XmlArrayItem("ItemDefinition")]
        public ItemDefinitionDTO[] DepositItems { get; set; }

        [XmlArrayItem("Description")]
        public ItemDescriptionDTO[] Descriptions { get; set; }

        public decimal GrossPrice { get; set; }

        public string Identity { get; set; }

        [XmlArrayItem("Packaging")]
        public PackagingDTO[] Packagings { get; set; }

        [XmlArrayItem("PriceModifier")]
        public PriceModifierDTO[] PriceModifiers { get; set; }

        [DefaultValue(NoExpiration)]
        public string Expires { get; set; }

        public string Id { get; set; }

        [XmlArrayItem("ItemReference")]
        public ItemReferenceDTO[] SoftlinkAll { get; set; }

        [XmlArrayItem("ItemReference")]
        public ItemReferenceDTO[] SoftlinkChoice { get; set; }
    }
}
