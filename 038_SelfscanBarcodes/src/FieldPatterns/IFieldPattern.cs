namespace Velrenia.Selfscan.Barcodes.FieldPatterns
{
    public interface IFieldPattern
    {
        /// <summary>
        /// Empty values are accepted 
        /// </summary>
        bool AllowOptional { get; }

        /// <summary>
        /// Determines if the provided input is compatible with this field pattern
        /// </summary>
        /// <param name="input">The input string to test</param>
        /// <param name="output">The formatted version of the input string</param>
        /// <returns>Boolean indicating whether or not the input string is compatible</returns>
        bool IsMatch(string input, out string output);
    }
}
