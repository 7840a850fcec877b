/*
 * Declares an empty internal class with no members or behavior.
 */
namespace Velrenia.MyScan.Core.Customer
{
    class NamespaceDoc
    {
    }
}
