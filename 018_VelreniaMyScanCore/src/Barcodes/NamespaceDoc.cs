/*
 * Declares an empty internal class in this namespace, with no members.
 */
namespace Velrenia.MyScan.Core.Barcodes
{

  internal class NamespaceDoc
  {
  }
}
