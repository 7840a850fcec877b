using System;

namespace VELRENIA.General.DatabaseEntity
{
    /// <summary>
    /// The ItemPrice class and datasource for an ItemPrice.<br/>
    /// This a text based database entity class.
    /// </summary>
    public class ItemPrice
    {
        public int INTERNALID { get; set; }
		public string ITEMPRICEID { get; set; }
		public int ITEMINTERNALID { get; set; }
		public string TMPITEMINTERNALID { get; set; }
		public int PERIODINTERNALID { get; set; }
		public string CURRENCY { get; set; }
		public string PRICELINE { get; set; }
		public int PRICE { get; set; }
		public int PRICETYPE { get; set; }
		public string PRICEENTRY { get; set; }
		public int PRICEPRIORITY { get; set; }
		public int MULTIPACKCOUNT { get; set; }
		public string RECORDSTATUS { get; set; }
		public DateTime RECORDDATETIME { get; set; }
		public int SYNCHRONIZEID { get; set; }
    	
        /// <summary>
        /// 	
        /// ITEMPRICE table. 
        /// </summary>
        public ItemPrice()
        {
            this.PRICETYPE = 1;
        }
    }
}
