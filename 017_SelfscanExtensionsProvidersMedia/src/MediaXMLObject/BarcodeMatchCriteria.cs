/*
 * Marks a criterion as matching on barcodes. Priority is backed by a static field, so every
 * instance shares one value, which starts at Int32.MaxValue.
 */
using Selfscan.Extensions.Providers.MediaObjects;
using System;

namespace Selfscan.Extensions.Providers.MediaObjects.MediaXMLObject
{
    public class BarcodeMatchCriteria : PropertyMatchingCriteria
    {
        private static int priority = Int32.MaxValue;
        
        public override int Priority { get => priority; set => priority = value; }

        public BarcodeMatchCriteria()
        {
            this.MatchDefinition = PropertyMatchDefinition.barcode;
        }
    }
}
