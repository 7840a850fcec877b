/*
 * Declares an empty internal class with no members, state or behavior.
 */
namespace Velrenia.MyScan.Core.Coupons
{
    class NamespaceDoc
    {
    }
}
