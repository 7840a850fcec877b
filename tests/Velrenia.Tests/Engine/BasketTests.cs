using System.Collections.Generic;
using System.Linq;
using Velrenia.MyScan.Core.AppEngine;
using Velrenia.MyScan.Core.Barcodes;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.Baskets.Data;
using Velrenia.MyScan.Core.Baskets.View;
using Velrenia.MyScan.Core.Mobile.AppEngine;
using Velrenia.Tests.Rest;
using Xunit;

namespace Velrenia.Tests.Engine
{
    /// <summary>
    /// The basket of the engine that MobileAppEngineFactory builds, against the store server stand-in.
    /// </summary>
    [Collection(SelfscanServerCollection.Name)]
    public class BasketTests
    {
        private const string Milk = "]E04000001000012";

        private readonly SelfscanServerFixture _server;
        private readonly IMobileAppEngine _engine;
        private readonly List<object> _events = new List<object>();

        public BasketTests(SelfscanServerFixture server)
        {
            _server = server;
            _engine = server.CreateEngine();
            var basket = _engine.Basket;
            basket.Started += (s, e) => _events.Add(e);
            basket.StartFailed += (s, e) => _events.Add(e);
            basket.ItemAdded += (s, e) => _events.Add(e);
            basket.AddItemFailed += (s, e) => _events.Add(e);
            basket.PackagingRequired += (s, e) => _events.Add(e);
            basket.QuantityUpdated += (s, e) => _events.Add(e);
            basket.UpdateQuantityFailed += (s, e) => _events.Add(e);
            basket.ItemRemoved += (s, e) => _events.Add(e);
            basket.RemoveItemFailed += (s, e) => _events.Add(e);
        }


        private IBasket StartBasket()
        {
            _engine.Basket.Start(new BasketStartData("4711", "en", "1"));
            return _engine.Basket;
        }

        private ItemBarcode Scan(string barcode) => (ItemBarcode)_engine.BarcodeFactory.CreateParsedBarcode(barcode);

        [Fact]
        public void The_engine_loads_the_stores_parameters()
        {
            Assert.True(_engine.TryGetAppParameter("MAXITEMSPERTICKET", out var maxItems));
            Assert.Equal("100", maxItems);
            var finish = Assert.IsType<FinishBasketBarcode>(_engine.BarcodeFactory.CreateParsedBarcode("]E09900000000127"));
            Assert.Equal(12, finish.PosNumber);
        }

        [Fact]
        public void A_started_basket_holds_a_new_trip_of_the_server()
        {
            var basket = StartBasket();

            Assert.IsType<BasketStartedEventArgs>(Assert.Single(_events));
            Assert.Equal(BasketState.Started, basket.BasketState);
            Assert.False(string.IsNullOrEmpty(basket.BasketData.BasketId));
            Assert.Empty(basket.CreateCompressedView().Items);
        }

        [Fact]
        public void A_scanned_item_is_added_and_an_unknown_one_fails_as_not_found()
        {
            var basket = StartBasket();

            basket.Add(Scan(Milk));
            basket.Add(Scan("]E04000009999994"));

            var added = Assert.IsType<ItemAddedEventArgs>(_events[1]);
            Assert.Equal("Milk 1 l", added.Item.ShortDescription);
            Assert.Equal(AddItemErrorCode.ItemNotFound, Assert.IsType<AddItemFailedEventArgs>(_events[2]).ErrorCode);
            var line = Assert.Single(basket.CreateCompressedView().Items);
            Assert.Equal(1.09m, line.Price.NetPrice);
        }

        [Fact]
        public void A_quantity_change_reprices_the_line()
        {
            var basket = StartBasket();
            basket.Add(Scan(Milk));

            basket.IncrementQuantity(basket.CreateCompressedView().Items.Single());

            Assert.Equal(2, Assert.IsType<QuantityUpdatedEventArgs>(_events.Last()).NewQuantity);
            var line = Assert.Single(basket.CreateCompressedView().Items);
            Assert.Equal(2, line.Quantity);
            Assert.Equal(2.18m, line.Price.NetPrice);
        }

        [Fact]
        public void A_removed_item_leaves_the_basket()
        {
            var basket = StartBasket();
            basket.Add(Scan(Milk));

            basket.Remove(basket.CreateUncompressedView().Items.Single());

            Assert.IsType<ItemRemovedEventArgs>(_events.Last());
            Assert.Empty(basket.CreateCompressedView().Items);
        }
    
        [Fact]
        public void An_age_restricted_item_asks_for_verification_until_the_age_is_verified()
        {
            var basket = StartBasket();

            basket.Add(Scan("]E04000001000043"));
            basket.AgeVerification.AgeVerified = 18;
            basket.Add(Scan("]E04000001000043"));

            Assert.True(Assert.IsType<ItemAddedEventArgs>(_events[1]).AgeVerificationRequired);
            Assert.False(Assert.IsType<ItemAddedEventArgs>(_events[2]).AgeVerificationRequired);
            Assert.Equal(16, basket.AgeVerification.AgeRequired);
        }

        [Fact]
        public void An_item_that_needs_packaging_is_added_with_the_packaging_chosen()
        {
            var basket = StartBasket();
            var water = Scan("]E04000001000067");

            basket.Add(water);
            var required = Assert.IsType<PackagingRequiredEventArgs>(_events.Last());
            basket.Add(water, required.AvailablePackagings.Single(p => p.Type == PackagingType.Container));

            Assert.Equal("Mineral water 0.7 l", required.Item.ShortDescription);
            Assert.Equal(12, Assert.IsType<ItemAddedEventArgs>(_events.Last()).Item.Quantity);
            var line = Assert.Single(basket.CreateCompressedView(new CompressedBasketViewOptions { IntegrateContainers = true }).Items);
            Assert.Equal("Crate deposit", line.Container.ShortDescription);
        }

        [Fact]
        public void A_basket_is_continued_by_its_id_on_another_engine()
        {
            var basket = StartBasket();
            basket.Add(Scan(Milk));
            var other = _server.CreateEngine().Basket;
            BasketContinuedEventArgs continued = null;
            other.Continued += (s, e) => continued = e;

            other.Continue(new BasketContinueData("4711", "en", "1", basket.BasketData.BasketId));

            Assert.NotNull(continued);
            Assert.Equal(BasketState.Started, other.BasketState);
            Assert.Equal("Milk 1 l", Assert.Single(other.CreateCompressedView().Items).ShortDescription);
        }
    }
}
