using System;
using Selfscan.Tickets;

namespace Selfscan.Items.Validation
{
	/// <summary>
	///   Validation rule that verifies packaging.
	/// </summary>
	public sealed class PackagingValidationRule : IItemValidationRule
	{
		/// <summary>
		///   Validates the specified item validation parameters.
		/// </summary>
		/// <param name="parameters">Validation parameters to use.</param>
		/// <returns>Validation result.</returns>
		public AddToTicketResult Validate(ItemValidationParameters parameters)
		{
			Packaging packaging = parameters.Packaging;
			Packaging[] packagings = parameters.Item.Definition.Packagings;

			// If the item has no packaging defined, no packaging may be scanned with it
			if (packagings.Length == 0 && packaging != Packaging.None)
				return AddToTicketResult.InvalidPackaging;

			if (packagings.Length == 0)
				return AddToTicketResult.Success;

			// If the item has packaging defined, then quantity is mandatory since packaging has capacity
			if (!parameters.Quantity.HasValue)
				return AddToTicketResult.QuantityRequired;

			// This is an EOT scan case, bypass packaging checks and simply return success
			if (packaging == Packaging.None)
				return AddToTicketResult.Success;

			if (packaging != Packaging.None)
			{
				// Special case: For FullContainerItem packaging types, the capacity has to match the quantity exactly
				if (packaging.Type == PackageType.FullContainerItem && packaging.Capacity != parameters.Quantity)
					return AddToTicketResult.InvalidPackaging;

				// Check that the packaging is defined on the item
				if (Array.IndexOf(packagings, packaging) < 0)
					return AddToTicketResult.InvalidPackaging;

				// Check that the quantity is less than or equal to the packaging capacity
				if (parameters.Quantity.Value > packaging.Capacity)
					return AddToTicketResult.InvalidQuantity;
			}

			return AddToTicketResult.Success;
		}
	}
}
