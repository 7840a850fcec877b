/*
 * Declares an empty internal class in this namespace, holding nothing.
 */
namespace Velrenia.MyScan.Core.Baskets.AgeVerification
{
  internal class NamespaceDoc
  {
  }
}
