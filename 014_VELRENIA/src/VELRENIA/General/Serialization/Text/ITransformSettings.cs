using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace VELRENIA.General.Serialization.Text
{ 
    /// <summary>
	/// Transform settings.
	/// </summary>
    public interface ITransformSettings
    {
        /// <summary>
		/// Regex used to dissect input string.
		/// </summary>
		Regex DisectRegex { get; }
		/// <summary>
		/// Interface method implementation.
		/// </summary>
		/// <param name="nElementName">element name</param>
		/// <param name="nValues">list of values</param>
		/// <returns>The transformed values.</returns>
		Dictionary<string, string> Transform(string nElementName, List<Dictionary<string, string>> nValues);
    }
}
