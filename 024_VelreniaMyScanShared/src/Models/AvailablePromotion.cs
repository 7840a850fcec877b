/*
 * Adds no members of its own: the constructor passes all three strings unchanged to the base
 * Promotion.
 */
namespace Velrenia.MyScan.Shared.Models
{
    public class AvailablePromotion : Promotion
    {
        public AvailablePromotion(string id, string longDescription, string shortDescription) : base(id, longDescription, shortDescription)
        {
        }
    }
}
