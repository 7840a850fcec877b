using VELRENIA.Data;
using Selfscan.Trip;
using System;

namespace Selfscan.Items
{
  /// <summary>
  /// Defines the ability to retreive item definitions based on item references.
  /// </summary>
  /// <remarks>
  /// This interface is implemented within the <see cref="ItemDataAccess"/> implementations.
  /// </remarks>
  public interface IItemDefinitionAccess : IDataAccess
  {
    /// <summary>
    /// Retreives an item definition based on a specified item reference.
    /// </summary>
    /// <param name="context">Calling context that implements <see cref="IDataAccessContext"/>.</param>
    /// <param name="trip">Shopping trip information that implements <see cref="IShoppingTripInfo"/>.</param>
    /// <param name="moment">Date and time by which to check for a price for the item barcode.</param>
    /// <param name="reference">The item reference to use in the lookup.</param>
    /// <param name="definition">The item definition based on the <paramref name="reference"/> received.</param>
    /// <returns>Value of <see cref="GetItemDefinitionResult"/> based on the outcome of the item lookup.</returns>
    GetItemDefinitionResult GetItemDefinition(IDataAccessContext context, IShoppingTripInfo trip, DateTime moment, ItemReference reference, out ItemDefinition definition);
  }
}
