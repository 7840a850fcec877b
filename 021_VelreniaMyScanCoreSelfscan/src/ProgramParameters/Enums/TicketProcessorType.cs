/*
 * Selects the finishing path taken by IFinishBasketFactory.Create; the values are explicit, so
 * each stored number keeps its meaning.
 */
namespace Velrenia.MyScan.Core.Selfscan.ProgramParameters.Enums
{
    /// <summary>
    ///     Types of processors for ticket finish
    /// </summary>
    public enum TicketProcessorType
    {
        OnlineTicketProcessor = 0,
        OfflineTicketProcessor = 1,
        HybridTicketProcessor = 2
    }
}
