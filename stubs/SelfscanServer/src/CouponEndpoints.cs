/*
 * Part of the stand-in for the store's self-scan server: the coupons that 021's BusinessServerRestClient
 * asks for, a customer's coupons from Data/Coupons.json in the customer's language. The ticket engine
 * activates them (TicketEngine.PriceCoupon).
 */
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Velrenia.MyScan.Core.Selfscan.Coupons;

namespace SelfscanServer
{
    public static class CouponEndpoints
    {
        public static void Map(IEndpointRouteBuilder plugin, StoreData storeData)
        {
            plugin.MapGet("/GetCoupons", (HttpRequest request) =>
            {
                string language = request.Query["language"];
                return Wire.Json(StoreCoupon.Read(storeData, request.Query["customerId"]).Select(coupon => new CouponDTO
                {
                    Id = coupon.Id,
                    Title = StoreCoupon.InLanguage(coupon.Title, language),
                    Body = StoreCoupon.InLanguage(coupon.Body, language),
                    ImageUri = coupon.ImageUri,
                    Barcode = coupon.Barcode,
                    AllowActivation = coupon.AllowActivation
                }).ToArray());
            });
        }
    }
}
