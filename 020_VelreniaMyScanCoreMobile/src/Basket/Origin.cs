/*
 * Origin strings that device types map to when tickets are created.
 */
namespace Velrenia.MyScan.Core.Mobile.Basket
{
	internal static class Origin
	{
		public const string Android = "Android";
		public const string IPhone = "iPhone";
	}
}
