/*
 * Declares an empty internal class in this namespace, with no members.
 */
namespace Velrenia.MyScan.Core.Baskets.ShoppingLists
{
  internal class NamespaceDoc
  {
  }
}
