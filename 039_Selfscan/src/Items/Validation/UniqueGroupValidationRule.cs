using Selfscan.Tickets;

namespace Selfscan.Items.Validation
{
	/// <summary>
	///   Validation rule that performs a unique group check.
	/// </summary>
	public sealed class UniqueGroupValidationRule : IItemValidationRule
	{
		/// <summary>
		///   Validates the specified item validation parameters.
		/// </summary>
		/// <param name="parameters">Validation parameters to use.</param>
		/// <returns>Validation result.</returns>
		public AddToTicketResult Validate(ItemValidationParameters parameters)
		{
			string uniqueGroup = parameters.Item.Attributes.UniqueGroup;

			// If no group is specified, return a successful check immediately
			if (string.IsNullOrEmpty(uniqueGroup))
				return AddToTicketResult.Success;

			Ticket ticket = parameters.Ticket;

			foreach (ScanRecord scan in ticket)
			{
				if (uniqueGroup.Equals(scan.Item.Attributes.UniqueGroup))
					return AddToTicketResult.UniqueGroupAlreadyScanned;
			}

			return AddToTicketResult.Success;
		}
	}
}
