namespace VELRENIA.IO
{
	/// <summary>
	/// Represents a hotfolder change event handler.
	/// </summary>
	/// <param name="change">The change that occurred.</param>
	public delegate void HotFolderChangeHandler(HotFolderChange change);

    /// <summary>
    /// Represents a hotfolder renamed event handler.
    /// </summary>
    /// <param name="change">The change that occurred.</param>
    /// <param name="previousName">The previous name of the item.</param>
    public delegate void HotFolderRenameHandler(HotFolderChange change, string previousName);

    /// <summary>
	/// Represents a Hotfolder item (either file or directory).
	/// </summary>
	public enum HotFolderItemType : byte
	{
		/// <summary>
		/// Item is a file.
		/// </summary>
		File = 0x00,
		/// <summary>
		/// Item is a folder.
		/// </summary>
		Folder = 0x01
	}

	/// <summary>
	/// Represents possible change type to hotfolder item.
	/// </summary>
	public enum HotFolderChangeType : byte
	{
		/// <summary>
		/// Item has been created.
		/// </summary>
		Created = 0x00,
		/// <summary>
		/// Item has been changed.
		/// </summary>
		Changed = 0x01,
		/// <summary>
		/// Item has been deleted.
		/// </summary>
		Deleted = 0x02,
		/// <summary>
		/// Item has been renamed.
		/// </summary>
		Renamed = 0x03
	}
}
