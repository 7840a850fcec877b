using System.IO;

namespace ICSharpCode.SharpZipLib.Zip
{
	/// <summary>
	/// Represents a source of data that can be dynamically provided
	/// when updating an archive.
	/// </summary>
    public interface IDynamicDataSource
	{
		/// <summary>
		/// Get a data source.
		/// </summary>
		/// <param name="entry">The entry to get a source for.</param>
		/// <param name="name">The name for the data requested.</param>
		/// <returns>Returns a stream for the required data.</returns>
		Stream GetSource(ZipEntry entry, string name);
	}

	/// <summary>
	/// Provides a static way to obtain a source of data for an entry.
	/// </summary>
	public interface IStaticDataSource
	{
		/// <summary>
		/// Get a source of data.
		/// </summary>
		/// <returns>Returns a <see cref="Stream"/> to use for compression input.</returns>
		/// <remarks>
		/// Ensure that the returned value is always set to the same position.
		/// </remarks>
		Stream GetSource();
	}

}
