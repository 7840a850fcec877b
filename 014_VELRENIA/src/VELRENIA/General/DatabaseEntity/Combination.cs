using System;

namespace VELRENIA.General.DatabaseEntity
{
    /// <summary>
    /// The Combination class and datasource for an Combination.<br/>
    /// This a text based database entity class.
    /// </summary>
    public class Combination
    {
		public int INTERNALID { get; set; }
		public string COMBINATIONID { get; set; }	
		public int PERIODINTERNALID { get; set; }
		public string DESCRIPTION { get; set; }
		public string CUSTOMERHINT { get; set; }
		public int ACTIONTYPE { get; set; }
		public int PROCESSTYPE { get; set; }
		public int MAXIMUMCOUNT { get; set; }
		public int MAXIMUMAMOUNT { get; set; }
		public int DISCOUNTTYPE { get; set; }
		public int DISCOUNTAMOUNT1 { get; set; }
		public int DISCOUNTCONDITION1 { get; set; }
		public int DISCOUNTAMOUNT2 { get; set; }
		public int DISCOUNTCONDITION2 { get; set; }
		public int DISCOUNTAMOUNT3 { get; set; }
		public int DISCOUNTCONDITION3 { get; set; }
		public int DISCOUNTAMOUNT4 { get; set; }
		public int DISCOUNTCONDITION4 { get; set; }
		public int DISCOUNTAMOUNT5 { get; set; }
		public int DISCOUNTCONDITION5 { get; set; }
		public int ELEMENTTYPE1 { get; set; }
		public int ELEMENTVALUETYPE1 { get; set; }
		public int ELEMENTCONDITION1 { get; set; }
		public int ELEMENTVALUE1 { get; set; }
		public int ELEMENTTYPE2 { get; set; }
		public int ELEMENTVALUETYPE2 { get; set; }
		public int ELEMENTCONDITION2 { get; set; }
		public int ELEMENTVALUE2 { get; set; }
		public int ELEMENTTYPE3 { get; set; }
		public int ELEMENTVALUETYPE3 { get; set; }
		public int ELEMENTCONDITION3 { get; set; }
		public int ELEMENTVALUE3 { get; set; }
		public int ELEMENTTYPE4 { get; set; }
		public int ELEMENTVALUETYPE4 { get; set; }
		public int ELEMENTCONDITION4 { get; set; }
		public int ELEMENTVALUE4 { get; set; }
		public int ELEMENTTYPE5 { get; set; }
		public int ELEMENTVALUETYPE5 { get; set; }
		public int ELEMENTCONDITION5 { get; set; }
		public int ELEMENTVALUE5 { get; set; }
		public string RECORDSTATUS { get; set; }
		public DateTime RECORDDATETIME { get; set; }
		public int SYNCHRONIZEID { get; set; }

        /// <summary>
        /// COMBINATION table. 
        /// Data is represented by properties.
        /// </summary>
        /// <remarks>
        ///  <para> Table definitions:</para> 
        /// <para>[COMBINATION]:</para>
        /// <para>  INTERNALID int NOT NULL,</para>
        /// <para>  COMBINATIONID nvarchar(36) NOT NULL,</para>
        /// <para>  PERIODINTERNALID int NOT NULL,</para>
        /// <para>  DESCRIPTION nvarchar(255) NULL,</para>
        /// <para>  CUSTOMERHINT ntext NULL,</para>
        /// <para>  ACTIONTYPE int NOT NULL,</para>
        /// <para>  PROCESSTYPE int NULL,</para>
        /// <para>  MAXIMUMCOUNT int NULL,</para>
        /// <para>  MAXIMUMAMOUNT int NULL,</para>
        /// <para>  DISCOUNTTYPE int NULL,</para>
        /// <para>  DISCOUNTAMOUNT1 int NULL,</para>
        /// <para>  DISCOUNTCONDITION1 int NULL,</para>
        /// <para>  DISCOUNTAMOUNT2 int NULL,</para>
        /// <para>  DISCOUNTCONDITION2 int NULL,</para>
        /// <para>  DISCOUNTAMOUNT3 int NULL,</para>
        /// <para>  DISCOUNTCONDITION3 int NULL,</para>
        /// <para>  DISCOUNTAMOUNT4 int NULL,</para>
        /// <para>  DISCOUNTCONDITION4 int NULL,</para>
        /// <para>  DISCOUNTAMOUNT5 int NULL,</para>
        /// <para>  DISCOUNTCONDITION5 int NULL,</para>
        /// <para>  ELEMENTTYPE1 int NULL,</para>
        /// <para>  ELEMENTVALUETYPE1 int NULL,</para>
        /// <para>  ELEMENTCONDITION1 int NULL,</para>
        /// <para>  ELEMENTVALUE1 int NULL,</para>
        /// <para>  ELEMENTTYPE2 int NULL,</para>
        /// <para>  ELEMENTVALUETYPE2 int NULL,</para>
        /// <para>  ELEMENTCONDITION2 int NULL,</para>
        /// <para>  ELEMENTVALUE2 int NULL,</para>
        /// <para>  ELEMENTTYPE3 int NULL,</para>
        /// <para>  ELEMENTVALUETYPE3 int NULL,</para>
        /// <para>  ELEMENTCONDITION3 int NULL,</para>
        /// <para>  ELEMENTVALUE3 int NULL,</para>
        /// <para>  ELEMENTTYPE4 int NULL,</para>
        /// <para>  ELEMENTVALUETYPE4 int NULL,</para>
        /// <para>  ELEMENTCONDITION4 int NULL,</para>
        /// <para>  ELEMENTVALUE4 int NULL,</para>
        /// <para>  ELEMENTTYPE5 int NULL,</para>
        /// <para>  ELEMENTVALUETYPE5 int NULL,</para>
        /// <para>  ELEMENTCONDITION5 int NULL,</para>
        /// <para>  ELEMENTVALUE5 int NULL,</para>
        /// <para>  RECORDSTATUS nchar(1) NOT NULL,</para>
        /// <para>  RECORDDATETIME datetime NOT NULL,</para>
        /// <para>  SYNCHRONIZEID int NOT NULL</para>
        /// </remarks>
        public Combination()
        {
            
        }

    }
}
