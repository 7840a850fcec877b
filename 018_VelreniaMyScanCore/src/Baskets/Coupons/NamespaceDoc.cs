/*
 * Declares an empty internal class in the coupons namespace, with no members.
 */
using Velrenia.MyScan.Core.Errors;

namespace Velrenia.MyScan.Core.Baskets.Coupons
{
  internal class NamespaceDoc
  {
  }
}
