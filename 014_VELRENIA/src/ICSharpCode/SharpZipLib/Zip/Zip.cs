using System;

namespace ICSharpCode.SharpZipLib.Zip
{
	/// <summary>
	/// Identifies the result of testing an entry in an archive.
	/// </summary>
	public enum TestOperation
	{
		/// <summary>
		/// Object is being initialised.
		/// </summary>
		Initialising,

		/// <summary>
		/// Examining headers.
		/// </summary>
		EntryHeader,

		/// <summary>
		/// Checking data integrity.
		/// </summary>
		EntryData,

		/// <summary>
		/// Testing of the entry is complete.
		/// </summary>
		EntryComplete,

		/// <summary>
		/// Extra checks.
		/// </summary>
		MiscellaneousTests,

		/// <summary>
		/// Testing is complete.
		/// </summary>
		Complete
	}

   	/// <summary>
	/// The strategy to apply to testing.
	/// </summary>
	public enum TestStrategy
	{
		/// <summary>
		/// Find the first error only.
		/// </summary>
		FindFirstError,

		/// <summary>
		/// Find all possible errors.
		/// </summary>
		FindAllErrors,
	}

	/// <summary>
	/// Delegate invoked during <see cref="ZipFile.TestArchive(bool, TestStrategy, ZipTestResultHandler)">testing</see> if supplied.
	/// </summary>
	/// <remarks>Please refer to <see cref="ZipFile.TestArchive(bool, TestStrategy, ZipTestResultHandler)"/> for detailed
	/// information on testing.
	/// </remarks>
	public delegate void ZipTestResultHandler(TestStatus status, string message);

	/// <summary>
	/// Including or suppressing Zip64 extensions in <see cref="ZipFile">zip files</see> allows
	/// archives of over 65535 entries and files larger than 4GB to be created.  
	/// Archives created with Zip64 enabled can be opened by most modern archive tools.  
	/// However, there are archive tools still in use that do not support this extension.
	/// </summary>
	public enum UseZip64
	{
		/// <summary>
		/// If required Zip64 extensions will be used.
		/// </summary>
		Off,

		/// <summary>
		/// Zip64 extensions will always be used.
		/// </summary>
		On,
		/// <summary>
		/// Use of Zip64 extensions is determined when an entry is added.
		///</summary>
		Dynamic,
	}
}
