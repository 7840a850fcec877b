using System.Collections.Generic;
using Selfscan.Items;

namespace Selfscan.Settings.Filters
{
  /// <summary>
  /// Defines a filter for removal of modifiers to a price based on configuration.
  /// </summary>
  public interface IPriceModifierFilter
  {
    /// <summary>
    /// Filters items to removal based on the configuration.
    /// </summary>
    /// <param name="modifiers">Collection of <see cref="IPriceModifier"/> items to examine for filtering.</param>
    /// <param name="disablePricePromotions">out parameter that indicates whether or not price promotions are eligible for activation on the item.</param>
    /// <returns>Items that qualify under the configuration published in <see cref="TicketSettings"/>.</returns>
    IEnumerable<IPriceModifier> Filter(IEnumerable<IPriceModifier> modifiers, out bool disablePricePromotions);
  }
}
