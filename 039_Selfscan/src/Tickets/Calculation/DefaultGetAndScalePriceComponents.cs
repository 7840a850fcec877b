/*
 * Uses the base pricing behaviour unchanged, adding no overrides.
 */
namespace Selfscan.Tickets.Calculation
{
    internal class DefaultGetAndScalePriceComponents : GetAndScalePriceComponentsBase
    {
    }
}
