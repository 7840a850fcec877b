/*
 * Attribute names used on tickets and metadata; the engine processor reads Origin when starting a
 * trip and writes TicketTransferId from the start reply.
 */
namespace Velrenia.Selfscan.Processing
{
	internal static class AttributeNames
	{
		public const string Origin = "Origin";
		public const string TicketTransferId = "TicketTransferId";
		public const string IsModifyQuantityDeltaAttributeName = "IsModifyQuantityDelta";
		public const string HybridOfflineItemAttribute = "HybridOfflineItem";
		public const string AllowRemoveAttribute = "AllowRemove";
		public const string OfflineGuid = "OfflineGuid";
	}
}
