/*
 * Exposes a basket's read-only required age and a settable verified age.
 */
namespace Velrenia.MyScan.Core.Baskets.AgeVerification
{
    public interface IBasketAgeVerification
    {
        int AgeRequired { get; }

        int AgeVerified { get; set; }
    }
}
