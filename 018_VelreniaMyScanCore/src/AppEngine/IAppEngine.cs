using System.Reflection;
using Velrenia.BarcodeScanner;
using Velrenia.IndoorPositioning.Positioning;
using Velrenia.MyScan.Core.AgeVerification;
using Velrenia.MyScan.Core.Barcodes.Factory;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.Coupons;
using Velrenia.MyScan.Core.DigitalReceipts;
using Velrenia.MyScan.Core.Logging;
using Velrenia.MyScan.Core.HistoricalBaskets;
using Velrenia.MyScan.Core.PassThrough;
using Velrenia.MyScan.Core.MyPromo;
using Velrenia.MyScan.Core.HostessMessages;
using Velrenia.MyScan.Core.Errors;
using Velrenia.MyScan.Core.ShoppingLists;

namespace Velrenia.MyScan.Core.AppEngine
{
    [Obfuscation(Exclude = true)]
    public interface IAppEngine
    {
        /// <summary>
        /// Gets the advertisement service.
        /// </summary>
        IAdvertisementService Advertisements { get; }
        /// <summary>
        /// Gets the age verification service.
        /// </summary>
        IAgeVerificationService AgeVerification { get; }
        /// <summary>
        /// Gets the barcode factory service.
        /// </summary>
        IBarcodeFactory BarcodeFactory { get; }
        /// <summary>
        /// Gets the barcode scanner service.
        /// </summary>
        IBarcodeScanner BarcodeScanner { get; }
        /// <summary>
        /// Gets the basket service.
        /// </summary>
        IBasket Basket { get; }
        /// <summary>
        /// Gets the coupon service.
        /// </summary>
        ICouponService Coupons { get; }
        /// <summary>
        /// Gets the digital receipt service.
        /// </summary>
        IDigitalReceiptService DigitalReceipts { get; }
        /// <summary>
        /// Gets the log service.
        /// </summary>
        ILogService Log { get; }
        /// <summary>
        /// Gets the basket shopping list service.
        /// </summary>
        IShoppingListService ShoppingLists { get; }
        /// <summary>
        /// Gets the historical basket service.
        /// </summary>
        IHistoricalBasketService HistoricalBaskets { get; }
        /// <summary>
        /// Gets the pass through service.
        /// </summary>
        IPassThroughService PassThroughService { get; }
        /// <summary>
        /// Gets hostess messages service.
        /// </summary>
        IHostessMessagesService HostessMessages { get; }
        /// <summary>
        /// Gets the position service.
        /// </summary>
        IPositionService PositionService { get; }
        /// <summary>
        /// Gets the error service.
        /// </summary>
        IErrorService ErrorService { get; }
        /// <summary>
        /// Gets parameter value for given key/name from IAppParameters.
        /// </summary>
        /// <param name="parameterName">The parameter key/name</param>
        /// <param name="parameterValue">Retrieved parameter value</param>
        /// <returns>True if parameter found, otherwise false.</returns>
        bool TryGetAppParameter(string parameterName, out string parameterValue);
        /// <summary>
        /// Gets connect state
        /// </summary>
        bool Connected { get; }
        /// <summary>
        /// Connect to requested backend
        /// </summary>
        void Connect();
        /// <summary>
        /// Disconnect from requested backend
        /// </summary>
        void Disconnect();
    }
}
