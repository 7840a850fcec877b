using System;

namespace Selfscan.Extensions.Providers.MediaObjects.MediaXMLObject
{
    public abstract class PropertyMatchingCriteria
    {
        public PropertyMatchDefinition MatchDefinition;

        //Priority of how to process the criteria between different criteria types
        public abstract Int32 Priority { get; set; }
    }
}
