/*
 * Builds a Basket by wrapping the caller's services in a processor, a cancel handler and a finish
 * handler. Create is the path without hybrid support. It forwards to CreateWithHybridSupport and
 * passes null-object versions of the availability monitor and the synchronization context. The
 * finish handler is chosen by the ticket processor type.
 */
using Velrenia.MyScan.Core.Selfscan.BusinessServer;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.Selfscan.MyPromo;
using Velrenia.MyScan.Core.Selfscan.ProgramParameters;
using Velrenia.MyScan.Core.Coupons;
using Velrenia.MyScan.Core.Settings;
using Velrenia.Selfscan.Processing;
using Velrenia.ServerAvailabilityMonitor;
using Velrenia.MyScan.Core.Selfscan.BusinessServer.AvailabilityMonitor;
using Velrenia.MyScan.Core.Selfscan.Baskets.Cancel;
using Velrenia.MyScan.Core.Selfscan.Baskets.Finish;

namespace Velrenia.MyScan.Core.Selfscan.Baskets
{
    public static class BasketFactory
    {
        public static IBasket CreateWithHybridSupport(
            ICouponService couponService,
            IBusinessServerRestClient businessServerRestClient,
            IRescanMaybeHandler rescanMaybeHandler,
            IBasketCreator basketCreator,
            Parameters parameters,
            IBasketMediaProvider mediaProviderService,
            AuthenticationSettings authenticationSettings,
            IServerAvailabilityMonitor serverAvailabilityMonitor,
            IHybridSynchronizationContext hybridSynchronizationContext)
        {
            IBasketProcessor basketProcessor = new BasketProcessor(basketCreator, mediaProviderService);
            ICancelBasket cancelBasket = new CancelBasket(businessServerRestClient);
            var finishBasketFactory = new FinishBasketFactory(businessServerRestClient, hybridSynchronizationContext, serverAvailabilityMonitor);
            // The finish variant depends on the offline ticket processor type in parameters.
            // Parameters and its OfflineTicketProcessorParameters must therefore be non-null here.
            IFinishBasket finishBasket = finishBasketFactory.Create(parameters.OfflineTicketProcessorParameters.TicketProcessorType);

            // The basket receives the parameters and the authentication settings as well as the
            // parts built above.
            return new Basket(basketProcessor, finishBasket, rescanMaybeHandler, couponService, cancelBasket, parameters, authenticationSettings);
        }

        public static IBasket Create(
            ICouponService couponService,
            IBusinessServerRestClient businessServerRestClient,
            IRescanMaybeHandler rescanMaybeHandler,
            IBasketCreator basketCreator,
            Parameters parameters,
            IBasketMediaProvider mediaProviderService,
            AuthenticationSettings authenticationSettings)
        {
            // The Null monitor and Null context stand in for the hybrid collaborators, so one
            // construction path serves both factory methods.
            return CreateWithHybridSupport(
                couponService,
                businessServerRestClient,
                rescanMaybeHandler,
                basketCreator,
                parameters,
                mediaProviderService,
                authenticationSettings,
                new NullServerAvailabilityMonitor(),
                new NullSynchronizationContext());
        }
    }
}
