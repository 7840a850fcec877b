using System;

namespace VELRENIA.General.DatabaseEntity
{
    /// <summary>
    /// The Item class and datasource for an Item.<br/>
    /// This a text based database entity class.
    /// </summary>
    public class Item
    {
        public string MessageType { get; set; }
		public int INTERNALID { get; set; }
		public string ITEMID { get; set; }
		public string DEPARTMENT { get; set; }
		public string DESCRIPTIONSHORT { get; set; }
		public string DESCRIPTIONLONG { get; set; }
		public string ISALLOWED { get; set; }
		public string ISPRICEENTRY { get; set; }
		public int DISCOUNTALLOWEDCODE { get; set; }
		public string AGELIMITATIONCODE { get; set; }
		public string ISPOSGIFT { get; set; }
		public int POINTS { get; set; }
		public bool FLAGITEMMESSAGE { get; set; }
		public bool FLAGITEMLINK { get; set; }
		public string ISMULTIPLYPROHIBITED { get; set; }
		public string RECORDSTATUS { get; set; }
		public DateTime RECORDDATETIME { get; set; }
		public int SYNCHRONIZEID { get; set; }

        /// <summary>
        /// ITEM table. 
        /// Data is represented by properties.
        /// </summary>
        public Item()
        {
            this.DEPARTMENT = "";
            this.ISPRICEENTRY = "F";
            this.ISPOSGIFT = "F";
            this.ISMULTIPLYPROHIBITED = "F";
            this.AGELIMITATIONCODE = "0";
        }
    }
}
