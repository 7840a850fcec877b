using System;
using System.IO;

namespace ICSharpCode.SharpZipLib.Zip
{
	/// <summary>
	/// Defines facilities for data storage when updating zip archives.
	/// </summary>
	public interface IArchiveStorage
	{
		#region Properties
		/// <summary>
		/// Get the update mode applicable.
		/// </summary>
		FileUpdateMode UpdateMode { get; }
		#endregion

		#region Methods
		/// <summary>
		/// Get the stream to use for temporary storage
		/// </summary>
		/// <returns>Returns a temporary output stream.</returns>
		Stream GetTemporaryOutput();

		/// <summary>
		/// Convert a temporary output stream to a final stream.
		/// </summary>
		/// <returns>Returns the final output stream.</returns>
		Stream ConvertTemporaryToFinal();

		/// <summary>
		/// Function to get/create a temporary output stream using the supplied
		/// stream as a basis.
		/// </summary>
		/// <param name="stream">The initial input stream.</param>
		/// <returns>Returns a writeable temporary output stream.</returns>
		/// <remarks>
		/// The value of the passed stream can be one of the following...
		/// <list type="bullet">
		/// <item>
		/// The original archive stream <br/>
		/// </item>
		/// <item>
		/// Created from GetTemporaryOutput.<br/>
		/// </item>
		/// <item>
		/// A new stream
		/// </item>
		/// </list>
		/// </remarks>
		Stream MakeTemporaryCopy(Stream stream);

		/// <summary>
		/// Return a stream suitable for performing direct updates on the original source.
		/// </summary>
		/// <param name="stream">The current stream.</param>
		/// <returns>Returns a stream suitable for direct updating.</returns>
		/// <remarks>
		/// If the updateMode is Direct this method must return the current stream.
		/// </remarks>
		Stream OpenForDirectUpdate(Stream stream);

		/// <summary>
		/// Disposes this instance.
		/// </summary>
		void Dispose();
		#endregion
	}
}
