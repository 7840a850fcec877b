using Selfscan.Tickets;

namespace Selfscan.Items.Validation
{
	/// <summary>
	///   Validation rule that verifies quantity.
	/// </summary>
	public sealed class QuantityValidationRule : IItemValidationRule
	{
		/// <summary>
		///   Validates the specified item validation parameters.
		/// </summary>
		/// <param name="parameters">Validation parameters to use.</param>
		/// <returns>Validation result.</returns>
		public AddToTicketResult Validate(ItemValidationParameters parameters)
		{
			// If the quantity is specified but negative, return error accordingly
			if (parameters.Quantity.HasValue)
				return parameters.Quantity.Value >= 0 ? AddToTicketResult.Success : AddToTicketResult.InvalidQuantity;

			// When the quantity was not specified from the input parameters, the following cases apply
			Item item = parameters.Item;

			return item.Attributes.AskQuantity ? AddToTicketResult.QuantityRequired : AddToTicketResult.Success;
		}
	}
}
