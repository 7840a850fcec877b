using Selfscan.Tickets;

namespace Selfscan.Items.Validation
{
	/// <summary>
	///   Validation rule that checks that an item can be scanned.
	/// </summary>
	public sealed class AllowScanValidationRule : IItemValidationRule
	{
		/// <summary>
		///   Validates the specified item validation parameters.
		/// </summary>
		/// <param name="parameters">Validation parameters to use.</param>
		/// <returns>Validation result.</returns>
		public AddToTicketResult Validate(ItemValidationParameters parameters)
		{
			Item item = parameters.Item;

			return !item.Attributes.AllowScan ? AddToTicketResult.ScanningNotAllowed : AddToTicketResult.Success;
		}
	}
}
