/*
 * Declares an empty internal class here, with no members or state.
 */
namespace Velrenia.MyScan.Core.Barcodes.Factory
{
  internal class NamespaceDoc
  {
  }
}
