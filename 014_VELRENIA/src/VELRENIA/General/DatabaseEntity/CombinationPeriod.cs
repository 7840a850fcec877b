/*
 * Pairs a Combination with a Period, plus a MessageType string. The constructor creates both
 * objects, so neither starts null.
 */
namespace VELRENIA.General.DatabaseEntity
{
	/// <summary>
	/// Summary description for CombinationPeriod.
	/// </summary>
	public class CombinationPeriod
	{
		public 	string			MessageType;

		public CombinationPeriod()
		{
			this.FCombination = new Combination();
			this.FPeriod = new Period();
		}

		public Combination FCombination { get; set; }

		public Period FPeriod { get; set; }
	}
}
