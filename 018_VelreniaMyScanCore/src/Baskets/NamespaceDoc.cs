using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Velrenia.MyScan.Core.UnitTests")]
[assembly: InternalsVisibleTo("Velrenia.MyScan.Core.Baskets.UnitTests")]
[assembly: InternalsVisibleTo("Velrenia.MyScan.Core.Basket.ConsoleDemo")]

namespace Velrenia.MyScan.Core.Baskets
{
    /// <summary>
    /// NamespaceDoc for the Core Baskets to make the namespace appear in the documentation.
    /// </summary>
    internal class NamespaceDoc { }

}
