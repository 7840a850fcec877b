/*
 * Creates the IFinishBasket that matches a TicketProcessorType: online, offline or hybrid.
 */
using Velrenia.MyScan.Core.Selfscan.Baskets.Finish;
using Velrenia.MyScan.Core.Selfscan.ProgramParameters.Enums;

namespace Velrenia.MyScan.Core.Selfscan.Baskets
{
    interface IFinishBasketFactory
    {
        IFinishBasket Create(TicketProcessorType ticketProcessorType);
    }
}
