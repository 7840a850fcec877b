/*
 * Pairs a Slot with a Period. The constructor creates both, so neither starts null.
 */
namespace VELRENIA.General.DatabaseEntity
{
	public class SlotPeriod
	{
		public SlotPeriod()
		{
			this.FSlot = new Slot();
			this.FPeriod = new Period();
		}

		public Slot FSlot { get; set; }

		public Period FPeriod { get; set; }
	}
}
