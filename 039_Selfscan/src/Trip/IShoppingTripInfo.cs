namespace Selfscan.Trip
{
  /// <summary>
  /// Provides access to information about a shopping trip.
  /// </summary>
  public interface IShoppingTripInfo
  {
    /// <summary>
    /// Gets the price line associated with this trip.
    /// </summary>
    string PriceLine { get; }

    /// <summary>
    /// Gets the customer identifier that is associated with this trip.
    /// </summary>
    string CustomerId { get; }
  }
}
