/*
 * Criterion for hit combination IDs. Priority reads and writes one static field shared across all
 * instances; it starts at Int32.MaxValue and is not serialized.
 */
using System;
using System.Xml.Serialization;

namespace Selfscan.Extensions.Providers.MediaObjects.MediaXMLObject
{
    public class HitCombinationIdMatchCriteria : PropertyMatchingCriteria
    {
        private static int priority = Int32.MaxValue;

        [XmlIgnore]
        public override int Priority { get => priority; set => priority = value; }

        public HitCombinationIdMatchCriteria()
        {
            this.MatchDefinition = PropertyMatchDefinition.hitcombination;
        }
    }
}
