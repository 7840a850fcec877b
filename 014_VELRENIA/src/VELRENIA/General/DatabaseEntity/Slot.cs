using System;

namespace VELRENIA.General.DatabaseEntity
{
    /// <summary>
    /// The Slot class and datasource for an Slot.<br/>
    /// This a text based database entity class.
    /// </summary>
    public class Slot
    {
		public int INTERNALID { get; set; }
		public int COMBINATIONINTERNALID { get; set; }
		public string TMPCOMBINATIONINTERNALID { get; set; }
		public int PERIODINTERNALID { get; set; }
		public int ELEMENTNUMBER { get; set; }
		public int SLOTTYPE { get; set; }
		public string SLOTIDENTIFICATION { get; set; }
		public string RECORDSTATUS { get; set; }
		public DateTime RECORDDATETIME { get; set; }
		public int SYNCHRONIZEID { get; set; }
    }
}
