/*
 * Wraps a single message number, as used in item message maps.
 */
namespace Velrenia.MyScan.Core.Baskets.Data
{
  public sealed class ItemMessage
  {
    public int Number { get; }

    internal ItemMessage(int number)
    {
      Number = number;
    }
  }
}
