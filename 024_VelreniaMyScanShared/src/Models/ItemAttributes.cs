/*
 * Immutable item attributes. AgeRequired is a byte, so it ranges from 0 to 255.
 */
namespace Velrenia.MyScan.Shared.Models
{
    public class ItemAttributes
    {
        public byte AgeRequired { get; }
        public bool UpdateQuantityAllowed { get; }

        public ItemAttributes(byte ageRequired,
                            bool updateQuantityAllowed)
        {
            AgeRequired = ageRequired;
            UpdateQuantityAllowed = updateQuantityAllowed;
        }
    }
}
