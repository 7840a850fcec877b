/*
 * Pairs an ItemPrice, whose constructor sets PRICETYPE to 1, with a Period. The constructor
 * creates both up front.
 */
namespace VELRENIA.General.DatabaseEntity
{
	/// <summary>
	/// Summary description for ItemPricePeriod.
	/// </summary>
	public class ItemPricePeriod
	{	
		public string			MessageType;

		public ItemPricePeriod()
		{
			this.FItemPrice = new ItemPrice();
			this.FPeriod = new Period();
		}

		public ItemPrice FItemPrice { get; set; }

		public Period FPeriod { get; set; }
	}
}
