using Selfscan.Tickets;

namespace Selfscan.Items.Validation
{
	/// <summary>
	///   Validation rule that performs a unique barcode check.
	/// </summary>
	public sealed class UniqueBarcodeValidationRule : IItemValidationRule
	{
		/// <summary>
		///   Validates the specified item validation parameters.
		/// </summary>
		/// <param name="parameters">Validation parameters to use.</param>
		/// <returns>Validation result.</returns>
		public AddToTicketResult Validate(ItemValidationParameters parameters)
		{
			Item item = parameters.Item;

			// If the item is not required to be unique, return a successful check immediately
			if (!item.Attributes.Unique)
				return AddToTicketResult.Success;

			Ticket ticket = parameters.Ticket;

			foreach (ScanRecord scan in ticket)
			{
				if (scan.ScannedBarcode.ScanData.Equals(parameters.Barcode.ScanData))
					return AddToTicketResult.UniqueItemAlreadyScanned;
			}

			return AddToTicketResult.Success;
		}
	}
}
