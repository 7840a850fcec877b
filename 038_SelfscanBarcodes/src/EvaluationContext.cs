/*
 * Carries the state shared by expressions while one barcode string is being parsed or generated.
 * It holds the parser, which is null during generation, the wildcard remainder, the characters
 * under each mask character keyed by that character, and the attribute values.
 */
using System.Collections.Generic;
using Selfscan.Attributes;

namespace Selfscan.Barcodes
{
    class EvaluationContext
    {
        public EvaluationContext(BarcodeParser barcodeParser, StringSegment remainder)
        {
            BarcodeParser = barcodeParser;
            Remainder = remainder;
            IdentificationValues = new Dictionary<char, StringSegment>();
            Attributes = new AttributeCollection();
        }

        public BarcodeParser BarcodeParser { get; private set; }

        public StringSegment Remainder { get; private set; }

        public IDictionary<char, StringSegment> IdentificationValues { get; private set; }

        public AttributeCollection Attributes { get; private set; }
    }
}
