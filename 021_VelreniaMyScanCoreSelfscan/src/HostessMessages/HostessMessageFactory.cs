/*
 * Builds the connected hostess message service by wiring a DefaultHostessMessageBehaviour over the
 * given basket into a HostessMessagesService.
 */
namespace Velrenia.MyScan.Core.Selfscan.HostessMessages
{
    using System;
    using Velrenia.MyScan.Core.Baskets;
    using Velrenia.MyScan.Core.HostessMessages;
    using Velrenia.MyScan.Core.Selfscan.BusinessServer;

    public static class HostessMessageFactory
    {
        public static IHostessMessagesService CreateHostessMessagesService(IBusinessServerRestClient businessServerRestClient, IBasket basket)
        {
            // Both arguments are checked here, so a null fails with this factory's own parameter
            // name before any object is built.
            if (businessServerRestClient == null)
                throw new ArgumentNullException(nameof(businessServerRestClient));

            if (basket == null)
                throw new ArgumentNullException(nameof(basket));

            var hostessMessageBehaviour = new DefaultHostessMessageBehaviour(basket);

            return new HostessMessagesService(businessServerRestClient, hostessMessageBehaviour);
        }
    }
}
