/*
 * Tracks whether a cart item quantity update is in progress and decides from that whether quantity
 * changes may start. Callers set the flag before an update and clear it afterwards, and each
 * change is logged. While the flag is set, both CanUpdateCartItemQuantity and
 * CanIncreaseCartItemQuantity return false.
 */
using Velrenia.Logging;

namespace Velrenia.MyScan.Shared.Services
{
    public class UserInteractionActivatorOnCartService : IUserInteractionActivatorOnCartService
    {
        private readonly IBarcodeScannerService _barcodeScannerService;
        private readonly ILogService _logService;

        /// <summary>
        /// A single flag shared by all items, so one update in progress blocks quantity changes for
        /// every item.
        /// </summary>
        private bool _isUpdatingCartItemQuantity;

        public UserInteractionActivatorOnCartService(IBarcodeScannerService barcodeScannerService,
                                                     ILogService logService)
        {
            _barcodeScannerService = barcodeScannerService;
            _logService = logService;
        }

        /// <summary>
        /// An increase is also refused when the basket item has a Container. If
        /// Session.Instance.GetBasketItem returns null, the ?. makes the container check pass.
        /// </summary>
        public bool CanIncreaseCartItemQuantity(string itemId)
        {
            var cartItem = Session.Instance.GetBasketItem(itemId);
            return CanUpdateCartItemQuantity()
                && cartItem?.Container == null;
        }

        public bool CanUpdateCartItemQuantity() => !_isUpdatingCartItemQuantity;

        public void SetIsUpdatingCartItemQuantity()
        {
            _isUpdatingCartItemQuantity = true;

            _logService.LogWriter("SetIsUpdatingCartItemQuantity", LogLevel.TApp);
        }

        public void SetIsNoLongerUpdatingCartItemQuantity()
        {
            _isUpdatingCartItemQuantity = false;

            _logService.LogWriter("SetIsNoLongerUpdatingCartItemQuantity", LogLevel.TApp);
        }
    }
}
