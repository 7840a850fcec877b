using System;

namespace VELRENIA.General.DatabaseEntity
{
    /// <summary>
    /// The ItemLink class and datasource for an Item.<br/>
    /// This a text based database entity class.
    /// </summary>
    public class ItemLink
    {
        public string MessageType;
		public int INTERNALID { get; set; }
		public string ITEMINTERNALID { get; set; }
		public string ITEMLINKINTERNALID { get; set; }
		public int ITEMLINKTYPE { get; set; }
		public int MULTIPACKCOUNT { get; set; }
		public string RECORDSTATUS { get; set; }
		public DateTime RECORDDATETIME { get; set; }
		public int SYNCHRONIZEID { get; set; }
    }
}
