/*
 * Row-style identity record that ties an identification string to an item's internal id. There is
 * no constructor, so the strings start null and the ints start at zero. RECORDDATETIME and
 * SYNCHRONIZEID are strings here.
 */
namespace VELRENIA.General.DatabaseEntity
{
    /// <summary>
    /// This a text based database entity class.
    /// </summary>
    public class ItemIdentity
    {
        public string MessageType;
		public int INTERNALID { get; set; }
		public int ITEMINTERNALID { get; set; }
		public string ITEMIDENTITYID { get; set; }
		public string TMPITEMINTERNALID { get; set; }

		public string IDENTIFICATION { get; set; }
		public string RECORDSTATUS { get; set; }
		public string RECORDDATETIME { get; set; }
		public string SYNCHRONIZEID { get; set; }
    }
}
