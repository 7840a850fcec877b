/*
 * JSON Accept value, plus the interface versions from which the quantity and Get endpoints switch.
 */
namespace Velrenia.Selfscan.Processing
{
    public static class Constants
    {
        public const string ApplicationJson = "application/json";
		public const int MinimalVersionForModifyQuantity = 1;
		public const int MinimalVersionForGetActiveTicket = 2;
	}
}
