namespace VELRENIA.Data
{
    /// <summary>
    /// Represents a data access class.
    /// </summary>
    public interface IDataAccess
	{
		/// <summary>
		/// Creates a new data access context.
		/// </summary>
		/// <returns>The newly-created <see cref="IDataAccessContext"/> object.</returns>
		IDataAccessContext CreateContext();
	}
}
