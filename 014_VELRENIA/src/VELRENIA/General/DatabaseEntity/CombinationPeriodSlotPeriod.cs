/*
 * Pairs a CombinationPeriod, which builds its own Combination and Period, with an untyped
 * ArrayList FSlotPeriodHashtable that starts empty. Its elements are object, so readers must cast
 * them.
 */
using System.Collections;

namespace VELRENIA.General.DatabaseEntity
{
	/// <summary>
	/// Summary description for CombinationPeriodSlotPeriod.
	/// </summary>
	public class CombinationPeriodSlotPeriod
	{
		public	string				MessageType;

		public CombinationPeriodSlotPeriod()
		{
			this.FCombinationPeriod = new CombinationPeriod();
			this.FSlotPeriodHashtable = new ArrayList();
		}

		public CombinationPeriod FCombinationPeriod { get; set; }

		public ArrayList FSlotPeriodHashtable { get; set; }

	}
}
