/*
 * Allows a hostess message only while the basket is in the HostAssistance or Activation state,
 * reading the state on each call so that changes take effect at once.
 */
namespace Velrenia.MyScan.Core.Selfscan.HostessMessages
{
    using System;
    using Velrenia.MyScan.Core.Baskets;

    internal class DefaultHostessMessageBehaviour : IHostessMessageBehaviour
    {
        private readonly IBasket _basket;

        public DefaultHostessMessageBehaviour(IBasket basket)
        {
            _basket = basket ?? throw new ArgumentNullException(nameof(basket));
        }

        public bool CanSendMessage()
        {
            return _basket.BasketState == BasketState.HostAssistance || _basket.BasketState == BasketState.Activation;
        }
    }
}
