/*
 * Immutable record of one parsed format field: its value source (a mask character, '*' or an
 * external source name), the attribute name, the pattern the value must match, an optional decimal
 * shift and whether the value may be missing.
 */
using Velrenia.Selfscan.Barcodes.FieldPatterns;

namespace Velrenia.Selfscan.Barcodes
{
	public sealed class BarcodeField
	{
		public BarcodeField(string source, string name, IFieldPattern pattern, int? decimals, bool optional)
		{
			Source = source;
			Name = name;
			Pattern = pattern;
			Decimals = decimals;
			Optional = optional;
		}
		public string Source { get; private set; }
		public string Name { get; private set; }
		public IFieldPattern Pattern { get; private set; }
		public int? Decimals { get; private set; }
		public bool Optional { get;private set; }
	}
}
