namespace Velrenia.ParameterIdentification.TextHelpers
{
    /// <summary>
    /// Interface for enabling a class to be serialized for UI-Purposses.
    /// <para>
    /// IMPORTANT: This method should not be directly invoked, use TextFormatter.Serialize instead.
    /// </para>
    /// </summary>
    public interface IMDCSerializable
    {
        /// <summary>
        /// Serializes the object into a displayable text.
        /// </summary>        
        string Serialize();

        /// <summary>
        /// Deserializes an input text into the object.
        /// <para>
        /// IMPORTANT: This method should not be directly invoked, use TextFormatter.Deserialize instead.
        /// </para>
        /// </summary>
        IMDCSerializable Deserialize(string data);

    }
}
