/*
 * An immutable deposit with two description texts and a decimal price; nothing is checked, so the
 * texts may be null.
 */
namespace Velrenia.MyScan.Core.Baskets.Data
{
  public sealed class Deposit
  {
    internal Deposit(string shortDescription, string longDescription, decimal price)
    {
      ShortDescription = shortDescription;
      LongDescription = longDescription;
      Price = price;
    }

    public string ShortDescription { get; }

    public string LongDescription { get; }

    public decimal Price { get; }
  }
}
