/*
 * Five packaging choices; SingleBottles comes first, so it is the default value.
 */
namespace Velrenia.MyScan.Shared.Models
{
    public enum PackagingTypeFlow
    {
        SingleBottles,
        Crate,
        FullCrate,
        Multipack,
        NoPackaging
    }
}
