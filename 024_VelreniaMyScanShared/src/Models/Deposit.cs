/*
 * Immutable deposit details: two descriptions and a decimal price, all fixed at construction.
 */
namespace Velrenia.MyScan.Shared.Models
{
    public class Deposit
    {
        public string ShortDescription { get; }
        public string LongDescription { get; }
        public decimal Price { get; }

        public Deposit(string shortDescription, string longDescription, decimal price)
        {
            ShortDescription = shortDescription;
            LongDescription = longDescription;
            Price = price;
        }
    }
}
