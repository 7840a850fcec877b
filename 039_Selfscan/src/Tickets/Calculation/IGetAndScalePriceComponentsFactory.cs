namespace Selfscan.Tickets.Calculation
{
  /// <summary>
  /// Defines a class for creation of an object that implements <see cref="IGetAndScalePriceComponents"/>.
  /// </summary>
  internal interface IGetAndScalePriceComponentsFactory
  {
    /// <summary>
    /// Creates an object that implements <see cref="IGetAndScalePriceComponents"/>.
    /// </summary>
    /// <returns>An object implementing <see cref="IGetAndScalePriceComponents"/>.</returns>
    IGetAndScalePriceComponents Create();
  }
}
