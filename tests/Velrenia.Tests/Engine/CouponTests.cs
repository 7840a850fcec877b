using System.Linq;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.Baskets.Coupons;
using Velrenia.Tests.Rest;
using Xunit;

namespace Velrenia.Tests.Engine
{
    /// <summary>
    /// The coupons of the engine that MobileAppEngineFactory builds, from the store server stand-in's
    /// Data/Coupons.json (customer 4713: a bread coupon to choose, a points coupon always activated).
    /// </summary>
    [Collection(SelfscanServerCollection.Name)]
    public class CouponTests
    {
        private readonly IBasket _basket;

        public CouponTests(SelfscanServerFixture server)
        {
            _basket = server.CreateEngine().Basket;
        }

        private string[] Lines => _basket.CreateCompressedView().Items.Select(item => item.ShortDescription).ToArray();

        [Fact]
        public void A_chosen_coupon_is_activated_in_the_trip_and_deactivated_again()
        {
            _basket.Coupons.ActivateOnStart = false;
            _basket.Start(new BasketStartData("4713", "de", "1"));
            var bread = Assert.Single(_basket.Coupons.Available);
            CouponActivatedEventArgs activated = null;
            _basket.Coupons.CouponActivated += (s, e) => activated = e;

            _basket.Coupons.Activate(bread);

            Assert.Equal("Brot -20 %", activated.Coupon.Title);
            Assert.Equal(new[] { "Doppelte Punkte", "Brot -20 %" }, Lines);
            _basket.Coupons.Deactivate(bread);
            Assert.Equal(new[] { "Doppelte Punkte" }, Lines);
            Assert.Equal(bread, Assert.Single(_basket.Coupons.Available));
        }
    }
}
