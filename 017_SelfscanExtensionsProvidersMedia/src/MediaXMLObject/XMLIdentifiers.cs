/*
 * Holds one promotion's identification rules: nine match collections, one per criterion kind, plus
 * a list of beacons, each mapped to its own XML element. The constructor fills every slot with an
 * empty object. The ShouldSerialize methods, which XmlSerializer calls by naming convention, drop
 * any collection with no values and drop the beacon list when it is empty, so a fresh instance
 * serializes with no child elements. SubIdentifiers gives callers the nine match collections as
 * one list.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace Selfscan.Extensions.Providers.MediaObjects.MediaXMLObject
{
    public class XMLIdentifiers
    {
        /// <summary>
        /// A new list is built on every read, so adding to it changes nothing here. It holds the
        /// nine match collections in the order below and leaves out Beacons.
        /// </summary>
        [XmlIgnore]
        public List<MatchTypeCollection> SubIdentifiers
        {
            get
            {
                List<MatchTypeCollection> identifiers = new List<MatchTypeCollection>()
                {
                    Barcodes,
                    Departments,
                    Combinations,
                    PossibleCombinations,
                    HitCombinations,
                    ItemNumbers,
                    ItemPrices,
                    AgeLimitations,
                    Events
                };

                 return identifiers;   
            }
        }

        /// <summary>
        /// These element names match the ones MatchPriorityList uses, so each kind has the same
        /// name under identification and under priorities.
        /// </summary>
        [XmlElement("barcodes")]
        public ItemBarcodeMatchCollection Barcodes { get; set; }
        [XmlElement("departments")]
        public CoreItemDepartmentMatchCollection Departments { get; set; }
        [XmlElement("combinations")]
        public CombinationIDMatchCollection Combinations { get; set; }
        [XmlElement("possiblecombinations")]
        public PossibleCombinationIDMatchCollection PossibleCombinations { get; set; }
        [XmlElement("hitcombinations")]
        public HitCombinationIDMatchCollection HitCombinations { get; set; }
        [XmlElement("itemnrs")]
        public CoreItemIdMatchCollection ItemNumbers { get; set; }
        [XmlElement("prices")]
        public ItemPriceMatchCollection ItemPrices { get; set; }
        [XmlElement("agelimitation")]
        public ItemAgeLimitationMatchCollection AgeLimitations { get; set; }
        [XmlElement("events")]
        public EventMatchCollection Events { get; set; }

        [XmlArray("ibeacons"), XmlArrayItem("ibeacon", IsNullable = false)]
        public List<XMLBeacon> Beacons { get; set; }

        /// <summary>
        /// Default instances keep the ShouldSerialize checks and SubIdentifiers free of nulls until
        /// a setter assigns one.
        /// </summary>
        public XMLIdentifiers()
        {
            Barcodes = new ItemBarcodeMatchCollection();
            Departments = new CoreItemDepartmentMatchCollection();
            Combinations = new CombinationIDMatchCollection();
            PossibleCombinations = new PossibleCombinationIDMatchCollection();
            HitCombinations = new HitCombinationIDMatchCollection();
            ItemNumbers = new CoreItemIdMatchCollection();
            ItemPrices = new ItemPriceMatchCollection();
            AgeLimitations = new ItemAgeLimitationMatchCollection();
            Events = new EventMatchCollection();
            Beacons = new List<XMLBeacon>();
        }

        public bool ShouldSerializeBarcodes()
        {
            return ShouldSerialize(Barcodes);
        }

        public bool ShouldSerializeDepartments()
        {
            return ShouldSerialize(Departments);
        }

        public bool ShouldSerializeCombinations()
        {
            return ShouldSerialize(Combinations);
        }

        public bool ShouldSerializePossibleCombinations()
        {
            return ShouldSerialize(PossibleCombinations);
        }

        public bool ShouldSerializeHitCombinations()
        {
            return ShouldSerialize(HitCombinations);
        }

        public bool ShouldSerializeItemNumbers()
        {
            return ShouldSerialize(ItemNumbers);
        }

        public bool ShouldSerializeItemPrices()
        {
            return ShouldSerialize(ItemPrices);
        }

        public bool ShouldSerializeAgeLimitations()
        {
            return ShouldSerialize(AgeLimitations);
        }

        public bool ShouldSerializeEvents()
        {
            return ShouldSerialize(Events);
        }

        public bool ShouldSerializeBeacons()
        {
            return Beacons.Count > 0;
        }

        /// <summary>
        /// Returns true when any of the five operator lists has at least one value, for example a
        /// single barcode under equals. The collection and all its lists must be non-null, which is
        /// how MatchTypeCollection's constructor leaves them.
        /// </summary>
        public bool ShouldSerialize(MatchTypeCollection collection)
        {
            return collection.EqualsTo.Count > 0 || collection.GreaterThan.Count > 0 ||
                   collection.LessThan.Count > 0 || collection.Like.Count > 0 || collection.NotEquals.Count > 0;
        }
    }
}
