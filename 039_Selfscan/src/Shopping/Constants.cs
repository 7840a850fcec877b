/*
 * Holds one internal shared constant, a default price priority of 99.
 */
namespace Selfscan.Shopping
{
  internal static class Constants
  {
    #region Constants
    public const int DefaultPricePriority = 99;
    #endregion
  }
}
