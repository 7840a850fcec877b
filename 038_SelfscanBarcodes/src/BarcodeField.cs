using Velrenia.Selfscan.Barcodes.FieldPatterns;
using Selfscan.Barcodes.FieldPatterns;


namespace Selfscan.Barcodes
{
    /// <summary>
    /// Describes a field within a barcode.
    /// </summary>
    public sealed class BarcodeField
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BarcodeField"/> class.
        /// </summary>
        /// <param name="source">The source of the data in the barcode.</param>
        /// <param name="name">The name of the field in the barcode.</param>
        /// <param name="pattern">The pattern the data in the barcode field adheres to.</param>
        /// <param name="decimals">The number of decimals when decoding a numeric value.</param>
        /// <param name="optional">A value indicating whether this barcode field is optional.</param>
        public BarcodeField(string source, string name, IFieldPattern pattern, int? decimals, bool optional)
        {
            this.Source = source;
            this.Name = name;
            this.Pattern = pattern;
            this.Decimals = decimals;
            this.Optional = optional;
        }

        /// <summary>
        /// Gets the source of the data in the barcode.
        /// </summary>
        public string Source { get; private set; }

        /// <summary>
        /// Gets the name of the field in the barcode.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the pattern the data in the barcode field adheres to.
        /// </summary>
        public IFieldPattern Pattern { get; private set; }

        /// <summary>
        /// Gets the number of decimals when decoding a numeric value.
        /// </summary>
        public int? Decimals { get; private set; }

        /// <summary>
        /// Gets a value indicating whether this barcode field is optional.
        /// </summary>
        public bool Optional { get; private set; }
    }
}
