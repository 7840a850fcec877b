using Selfscan.Tickets;

namespace Selfscan.Items.Validation
{
	/// <summary>
	///   Validation rule that checks for item expiration.
	/// </summary>
	public sealed class ExpirationDateValidationRule : IItemValidationRule
	{
		/// <summary>
		///   Validates the specified item validation parameters.
		/// </summary>
		/// <param name="parameters">Validation parameters to use.</param>
		/// <returns>Validation result.</returns>
		public AddToTicketResult Validate(ItemValidationParameters parameters)
		{
			// If the ticket has overdue allowance enabled, there is no need to proceed with further checks
			if (parameters.Ticket.Settings.AllowOverdueItems)
				return AddToTicketResult.Success;

			// If the item has no expiration date defined, skip checking the expiration further
			if (parameters.Item.Attributes.ExpirationDate == null)
				return AddToTicketResult.Success;

			Item item = parameters.Item;

			return item.Attributes.ExpirationDate.Value.Date >= parameters.Scanned.Date ? AddToTicketResult.Success : AddToTicketResult.ItemOverdue;
		}
	}
}
