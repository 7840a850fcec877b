namespace VELRENIA.General.Serialization.Text
{
    /// <summary>
	/// IMDCSerializable interface implementation.
	/// </summary>
	public interface IMDCSerializable 
	{
		/// <summary>
		/// Serialize the class instance.
		/// </summary>
		/// <returns>The serialized data.</returns>
		string Serialize();
        /// <summary>
		/// Deserialize the class instance.
		/// </summary>
		/// <returns>The deserialized instance.</returns>
        IMDCSerializable Deserialize(string data);
    }
}
