using Selfscan.Tickets;

namespace Selfscan.Items.Validation
{
  /// <summary>
  /// Defines a rule for item validation.
  /// </summary>
  public interface IItemValidationRule
  {
    /// <summary>
    /// Validates if the item can be added to the ticket.
    /// </summary>
    /// <param name="parameters">Validation parameters to use for validation.</param>
    /// <returns>Validation result.</returns>
    AddToTicketResult Validate(ItemValidationParameters parameters);
  }
}
