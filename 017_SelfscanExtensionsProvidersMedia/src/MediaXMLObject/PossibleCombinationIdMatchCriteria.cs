/*
 * Criterion for possible combination IDs. All instances share a static Priority that starts at
 * Int32.MaxValue and is excluded from XML output.
 */
using System;
using System.Xml.Serialization;

namespace Selfscan.Extensions.Providers.MediaObjects.MediaXMLObject
{
    public class PossibleCombinationIdMatchCriteria : PropertyMatchingCriteria
    {
        private static int priority = Int32.MaxValue;

        [XmlIgnore]
        public override int Priority { get => priority; set => priority = value; }

        public PossibleCombinationIdMatchCriteria()
        {
            this.MatchDefinition = PropertyMatchDefinition.possiblecombination;
        }
    }
}
