/*
 * Shared state for expressions: identification values keyed by mask character, with '*' for the
 * wildcard remainder, the attributes being built or read, and the remainder segment.
 */
using System.Collections.Generic;
using Velrenia.Selfscan.Attributes;

namespace Velrenia.Selfscan.Barcodes
{
	internal class EvaluationContext
	{
		public EvaluationContext(IBarcodeParser barcodeParser, StringSegment remainder)
		{
			BarcodeParser = barcodeParser;
			Remainder = remainder;
			IdentificationValues = new Dictionary<char, StringSegment>();
			Attributes = new AttributeCollection();
		}
		public EvaluationContext(IBarcodeParser barcodeParser, StringSegment remainder, Barcode barcode) : this(barcodeParser, remainder)
		{
			// Used for generation: the attributes start from the given barcode's attributes
			// instead of an empty collection.
			Attributes = new AttributeCollection((ReadOnlyAttributeCollection)barcode);
		}
		public IBarcodeParser BarcodeParser { get; private set; }
		public StringSegment Remainder { get; private set; }
		public IDictionary<char, StringSegment> IdentificationValues { get; private set; }
		public AttributeCollection Attributes { get; private set; }
	}
}
