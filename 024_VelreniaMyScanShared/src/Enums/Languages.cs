/*
 * Two language keys, de and en, used as they are named.
 */
namespace Velrenia.MyScan.Shared.Enums
{
    public enum Languages
    {
        de,
        en
    }
}
