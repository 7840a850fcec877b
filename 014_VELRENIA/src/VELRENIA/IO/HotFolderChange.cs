namespace VELRENIA.IO
{
    /// <summary>
    /// Describes a change to an item of a hotfolder.
    /// </summary>
    public sealed class HotFolderChange
    {
        public HotFolderChange(string path, HotFolderItemType itemType, HotFolderChangeType changeType)
        {
            Path = path;
            ItemType = itemType;
            ChangeType = changeType;
        }

        /// <summary>
        /// The full path of the item.
        /// </summary>
        public string Path { get; private set; }

        public HotFolderItemType ItemType { get; private set; }

        public HotFolderChangeType ChangeType { get; private set; }
    }
}
