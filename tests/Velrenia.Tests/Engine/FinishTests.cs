using Velrenia.MyScan.Core.AppEngine;
using Velrenia.MyScan.Core.Barcodes;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.Mobile.AppEngine;
using Velrenia.Tests.Rest;
using Xunit;

namespace Velrenia.Tests.Engine
{
    /// <summary>
    /// Ending a trip with the engine that MobileAppEngineFactory builds, at the checkouts of the store server
    /// stand-in (its Data/Stores/1/Checkouts.json: checkouts 1 to 3, customer 4712's trips rescanned).
    /// </summary>
    [Collection(SelfscanServerCollection.Name)]
    public class FinishTests
    {
        private const string CheckoutOne = "]E09900000000011";

        private readonly SelfscanServerFixture _server;

        public FinishTests(SelfscanServerFixture server)
        {
            _server = server;
        }

        private IMobileAppEngine StartTrip(string customerId)
        {
            var engine = _server.CreateEngine();
            engine.Basket.Start(new BasketStartData(customerId, "en", "1"));
            engine.Basket.Add((ItemBarcode)engine.BarcodeFactory.CreateParsedBarcode("]E04000001000012"));
            return engine;
        }

        private static BasketFinishResponseData Finish(IAppEngine engine, string endOfTripBarcode)
        {
            return engine.Basket.FinishAsync((FinishBasketBarcode)engine.BarcodeFactory.CreateParsedBarcode(endOfTripBarcode)).Result;
        }

        [Fact]
        public void A_trip_ended_at_a_checkout_is_paid_with_a_receipt_and_thanks()
        {
            var engine = StartTrip("4711");

            var finished = Finish(engine, CheckoutOne);

            Assert.True(finished.Success);
            Assert.Equal(BasketState.StartFinished, engine.Basket.BasketState);
            Assert.Equal("Thank you for shopping with us", Assert.Single(finished.Advertisements).Media.Title);
            var receipt = engine.DigitalReceipts.GetAsync("4711", finished.ReceiptId).Result;
            Assert.True(receipt.Success);
            Assert.Contains("Milk 1 l", receipt.Receipt.ReceiptData);
            Assert.False(engine.DigitalReceipts.GetAsync("4712", finished.ReceiptId).Result.Success);
        }

        [Fact]
        public void A_trip_the_store_rescans_shows_the_rescan_barcode()
        {
            var engine = StartTrip("4712");

            var finished = Finish(engine, CheckoutOne);

            Assert.True(finished.RescanMessage);
            Assert.False(finished.Success);
            Assert.Equal("RESCAN" + engine.Basket.BasketData.BasketId, finished.TransferredBasketId);
        }

        [Fact]
        public void A_checkout_the_store_lacks_refuses_the_trip_which_can_end_at_another()
        {
            var engine = StartTrip("4711");

            var refused = Finish(engine, "]E09900000000097");

            Assert.Equal(BasketFinishErrorCode.BasketFinishRejected, refused.ErrorCode);
            Assert.Equal(BasketState.Started, engine.Basket.BasketState);
            Assert.True(Finish(engine, CheckoutOne).Success);
        }
    }
}
