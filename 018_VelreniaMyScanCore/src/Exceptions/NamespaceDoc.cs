namespace Velrenia.MyScan.Core.Exceptions
{
    /// <summary>
    /// Beinhaltet allen Ausnahmeklassen von Velrenia.MyScan.Core.
    /// </summary>
    class NamespaceDoc
    {
    }
}
