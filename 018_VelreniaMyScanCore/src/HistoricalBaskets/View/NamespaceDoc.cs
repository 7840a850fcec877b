namespace Velrenia.MyScan.Core.HistoricalBaskets.View
{
    /// <summary>
    /// Ermöglicht Warenkorbartikel anzuzeigen.
    /// </summary>
    class NamespaceDoc
    {
    }
}
