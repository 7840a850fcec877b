/*
 * Exposes this assembly's internal members to Core.Mobile.Tests; NamespaceDoc is empty.
 */
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Core.Mobile.Tests")]

namespace Velrenia.MyScan.Core.Mobile.Barcodes
{
	internal class NamespaceDoc
	{
	}
}
