/*
 * Maps the XML priorities element onto the ten criterion types, and each int property reads or
 * writes the Priority of one held criterion instance. Each criterion class keeps Priority in a
 * static field, so deserializing or setting a value here changes that priority for every instance
 * of the class, including the ones the match collections create. Int32.MaxValue is the starting
 * value and is treated as unset: the ShouldSerialize methods, which XmlSerializer calls by naming
 * convention, drop any element still at that value.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Selfscan.Extensions.Providers.MediaObjects.MediaXMLObject
{
    public class MatchPriorityList
    {
        /// <summary>
        /// Holds the same ten criterion objects that back the properties below, in construction
        /// order and not sorted by priority.
        /// </summary>
        [XmlIgnore]
        public List<PropertyMatchingCriteria> Criterias;

        //Setup all the different criterias to start with priority definitions that are unchanged
        [XmlIgnore]
        BarcodeMatchCriteria barcodes = new BarcodeMatchCriteria();
        [XmlIgnore]
        ItemIdMatchCriteria itemNumbers = new ItemIdMatchCriteria();
        [XmlIgnore]
        DepartmentMatchCriteria departments = new DepartmentMatchCriteria();
        [XmlIgnore]
        CombinationIdMatchCriteria combinations = new CombinationIdMatchCriteria();
        [XmlIgnore]
        PossibleCombinationIdMatchCriteria possibleCombinations = new PossibleCombinationIdMatchCriteria();
        [XmlIgnore]
        HitCombinationIdMatchCriteria hitCombinations = new HitCombinationIdMatchCriteria();
        [XmlIgnore]
        PriceMatchCriteria prices = new PriceMatchCriteria();
        [XmlIgnore]
        AgeLimitationMatchCriteria ageLimitations = new AgeLimitationMatchCriteria();
        [XmlIgnore]
        EventMatchCriteria events = new EventMatchCriteria();
        [XmlIgnore]
        IBeaconMatchCriteria iBeacon = new IBeaconMatchCriteria();

        public MatchPriorityList()
        {
            // Field initializers run before this body, so all ten entries are non-null.
            Criterias = new List<PropertyMatchingCriteria>() { barcodes, itemNumbers, departments, combinations, possibleCombinations, hitCombinations, prices, ageLimitations, events, iBeacon};
        }

        /// <summary>
        /// Setting this from XML writes the static BarcodeMatchCriteria priority. For example,
        /// reading &lt;barcodes&gt;3&lt;/barcodes&gt; makes Priority return 3 on every
        /// BarcodeMatchCriteria, while a missing element leaves whatever value was last set.
        /// </summary>
        [XmlElement("barcodes")]
        public int Barcodes { get => this.barcodes.Priority; set => this.barcodes.Priority = value; }

        [XmlElement("itemnrs")]
        public int ItemNumbers { get => this.itemNumbers.Priority; set => this.itemNumbers.Priority = value; }

        [XmlElement("departments")]
        public int Departments { get => this.departments.Priority; set => this.departments.Priority = value; }

        [XmlElement("combinations")]
        public int Combinations { get => this.combinations.Priority; set => this.combinations.Priority = value; }
        
        [XmlElement("possiblecombinations")]
        public int PossibleCombinations { get => this.possibleCombinations.Priority; set => this.possibleCombinations.Priority = value; }

        [XmlElement("hitcombinations")]
        public int HitCombinations { get => this.hitCombinations.Priority; set => this.hitCombinations.Priority = value; }


        [XmlElement("prices")]
        public int Price { get => this.prices.Priority; set => this.prices.Priority = value; }

        [XmlElement("agelimitation")]
        public int AgeLimitation { get => this.ageLimitations.Priority; set => this.ageLimitations.Priority = value; }

        [XmlElement("events")]
        public int SelfscanEvents { get => this.events.Priority; set => this.events.Priority = value; }

        [XmlElement("ibeacon")]
        public int IBeacon { get => this.iBeacon.Priority; set => this.iBeacon.Priority = value; }

        /// <summary>
        /// XmlSerializer calls ShouldSerializeX before writing property X. Each of these returns
        /// false only for Int32.MaxValue, so a list where nothing was set writes an empty
        /// priorities element.
        /// </summary>
        public bool ShouldSerializeAgeLimitation()
        {
            return AgeLimitation < Int32.MaxValue;
        }

        public bool ShouldSerializeBarcodes()
        {
            return Barcodes < Int32.MaxValue;
        }

        public bool ShouldSerializeCombinations()
        {
            return Combinations < Int32.MaxValue;
        }

        public bool ShouldSerializeDepartments()
        {
            return Departments < Int32.MaxValue;
        }

        public bool ShouldSerializeSelfscanEvents()
        {
            return SelfscanEvents < Int32.MaxValue;
        }

        public bool ShouldSerializeHitCombinations()
        {
            return HitCombinations < Int32.MaxValue;
        }

        public bool ShouldSerializeItemNumbers()
        {
            return ItemNumbers < Int32.MaxValue;
        }

        public bool ShouldSerializePossibleCombinations()
        {
            return PossibleCombinations < Int32.MaxValue;
        }

        public bool ShouldSerializePrice()
        {
            return Price < Int32.MaxValue;
        }

        public bool ShouldSerializeIBeacon()
        {
            return IBeacon < Int32.MaxValue;
        }

    }
}
