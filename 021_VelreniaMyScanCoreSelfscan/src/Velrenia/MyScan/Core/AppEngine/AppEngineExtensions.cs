/*
 * Fetches advertisements and coupons for a card at the same time on the thread pool and waits for
 * both. Any failure, in either fetch or while counting the results, is logged. The caller then
 * gets empty lists, never partial results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Velrenia.MyScan.Core.Coupons;
using Velrenia.MyScan.Core.Logging;
using Velrenia.MyScan.Core.MyPromo;

namespace Velrenia.MyScan.Core.AppEngine
{
	// ReSharper disable once InconsistentNaming
	public static class AppEngineExtensions
	{
		public static AdvertisementsAndCoupons GetAdvertisementsAndCoupons(this IAppEngine appEngine, string cardNumber, string storeId, string language)
		{
			var result = new AdvertisementsAndCoupons(new List<Advertisement>(), new List<Coupon>());
			try
			{
				var advertisementTask = Task.Run(() => appEngine.Advertisements.Get(cardNumber, storeId, language));
				var couponTask = Task.Run(() => appEngine.Coupons.Get(cardNumber, language));
				
				// WaitAll blocks the calling thread, and a fault in either task surfaces as an
				// AggregateException that the catch below handles.
				Task.WaitAll(advertisementTask, couponTask);

				LogService.Instance.Info(
				    $@"Advertisements count: {advertisementTask.Result.Count()}, Coupons count: {couponTask.Result.Count()}");

			    result = new AdvertisementsAndCoupons(advertisementTask.Result, couponTask.Result);
			}
			catch (Exception ex)
			{
				LogService.Instance.Error("Could not get the advertisements and the coupons", ex);
			}
			return result;
		}
	}
}
