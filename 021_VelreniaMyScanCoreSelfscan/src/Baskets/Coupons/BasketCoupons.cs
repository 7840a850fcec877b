/*
 * Tracks a basket's coupons in two lists, available and activated, and moves a coupon between them
 * when the basket processor reports success. Every activation or deactivation outcome is reported
 * through one of four events, and failures carry a mapped error code. LoadAndActivate or Reload
 * fill the available list from the coupon service. They, Activate and Deactivate all require the
 * basket to be Authenticated or Started. Redeemed is computed on each read from the ticket, and
 * Clear empties both lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.Baskets.Coupons;
using Velrenia.MyScan.Core.Coupons;
using Velrenia.MyScan.Core.Logging;
using Velrenia.Selfscan;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.Coupons
{
    using Barcodes = global::Velrenia.Barcodes;

    internal class BasketCoupons : IBasketCoupons
    {
        private readonly IBasket _basket;
        private readonly IBasketDataProvider _basketDataProvider;
        private readonly IBasketProcessor _basketProcessor;
        private readonly ICouponService _couponService;
        /// <summary>
        /// On success, Activate and Deactivate move a coupon between these two lists, matching it
        /// by barcode.
        /// </summary>
        private readonly List<Coupon> _activated = new List<Coupon>();
        private readonly List<Coupon> _available = new List<Coupon>();

        /// <summary>
        /// Defaults to true; LoadAndActivate reads it to choose between activating every loaded
        /// coupon and activating only those whose AllowActivation is false.
        /// </summary>
        public bool ActivateOnStart { get; set; } = true;

        public BasketCoupons(IBasket basket, IBasketDataProvider basketDataProvider, IBasketProcessor basketProcessor,
            ICouponService couponService)
        {
            _basket = basket ?? throw new ArgumentNullException(nameof(basket));
            _basketDataProvider = basketDataProvider ?? throw new ArgumentNullException(nameof(basketDataProvider));
            _basketProcessor = basketProcessor ?? throw new ArgumentNullException(nameof(basketProcessor));
            _couponService = couponService ?? throw new ArgumentNullException(nameof(couponService));
        }

        public event EventHandler<ActivateCouponFailedEventArgs> ActivateCouponFailed;

        public event EventHandler<CouponActivatedEventArgs> CouponActivated;

        public event EventHandler<CouponDeactivatedEventArgs> CouponDeactivated;

        public event EventHandler<DeactivateCouponFailedEventArgs> DeactivateCouponFailed;

        public IEnumerable<Coupon> Activated => _activated;

        public IEnumerable<Coupon> Available => _available;

        public IEnumerable<Coupon> Redeemed
        {
            get
            {
                // Selects ticket items whose scanned barcode equals an activated coupon's barcode,
                // cast to an AIM barcode, and that have at least one activated promotion; a null
                // Ticket makes the whole query null.
                var usedCoupons = _basketDataProvider.BasketData.Ticket?.Items
                    .Where(item => Activated.Any(ac => (Barcodes.Aim.AimBarcode) ac.Barcode == item.ScanEntry.Barcode))
                    .Where(item => item.ActivatedPromotions.Count > 0);
                // An empty array replaces the null query, so Redeemed yields no coupons instead of
                // throwing.
                usedCoupons = usedCoupons ?? new Item[0];
                // Both queries are deferred, so the activated list and the item contents are read
                // when the result is enumerated, not when Redeemed is read.
                return Activated.Where(ac =>
                {
                    return usedCoupons.Any(buc => buc.ScanEntry.Barcode == (Barcodes.Aim.AimBarcode) ac.Barcode);
                });
            }
        }

        public void Activate(Coupon coupon)
        {
            ParameterCheck.CheckNotNull(coupon, nameof(coupon));
            // The state guard throws InvalidBasketOperationException rather than raising
            // ActivateCouponFailed.
            CheckBasketActive("Activate");

            // A repeat activation is rejected locally with CouponAlreadyActive and never reaches
            // the basket processor.
            if (_activated.Any(c => c.Barcode == coupon.Barcode))
            {
                var eventArgs =
                    new ActivateCouponFailedEventArgs(_basket, coupon, ActivateCouponErrorCode.CouponAlreadyActive);
                ActivateCouponFailed?.Invoke(this, eventArgs);
            }
            else
            {
                try
                {
                    // Only coupons present in the available list are sent to the processor; others
                    // fail with NotAvailableCoupon without a processor call.
                    if (_available.Any(c => c.Barcode == coupon.Barcode))
                    {
                        var response = _basketProcessor.ActivateCoupon(coupon);
                        if (response.TicketResult == TicketResult.Success)
                        {
                            _activated.Add(coupon);
                            // Single requires exactly one match, so a barcode listed twice in
                            // available makes it throw, and that exception lands in the catch
                            // below.
                            _available.Remove(_available.Single(c => c.Barcode == coupon.Barcode));
                            var args = new CouponActivatedEventArgs(_basket, coupon);
                            CouponActivated?.Invoke(this, args);
                        }
                        else
                        {
                            // On a non-success result both lists stay unchanged, and the mapper
                            // turns the result into the reported code.
                            var errorCode = ActivateCouponErrorCodeMapper.Map(response.TicketResult);
                            var eventArgs = new ActivateCouponFailedEventArgs(_basket, coupon, errorCode);
                            ActivateCouponFailed?.Invoke(this, eventArgs);
                        }
                    }
                    else
                    {
                        var eventArgs = new ActivateCouponFailedEventArgs(_basket, coupon,
                            ActivateCouponErrorCode.NotAvailableCoupon);
                        ActivateCouponFailed?.Invoke(this, eventArgs);
                    }
                }
                catch
                {
                    // Any exception, including one from the processor or from a CouponActivated
                    // subscriber, is reported as Other and then rethrown to the caller.
                    var eventArgs = new ActivateCouponFailedEventArgs(_basket, coupon, ActivateCouponErrorCode.Other);
                    ActivateCouponFailed?.Invoke(this, eventArgs);
                    throw;
                }
            }
        }

        public void Deactivate(Coupon coupon)
        {
            ParameterCheck.CheckNotNull(coupon, nameof(coupon));
            CheckBasketActive("Deactivate");

            // Deactivation is attempted only for coupons in the activated list; otherwise
            // CouponNotActive is raised without a processor call.
            if (!_activated.Any(c => c.Barcode == coupon.Barcode))
            {
                var eventArgs = new DeactivateCouponFailedEventArgs(_basket, coupon,
                    DeactivateCouponErrorCode.CouponNotActive);
                DeactivateCouponFailed?.Invoke(this, eventArgs);
            }
            else
            {
                try
                {
                    var response = _basketProcessor.DeactivateCoupon(coupon);
                    if (response.TicketResult == TicketResult.Success)
                    {
                        _activated.Remove(_activated.Single(c => c.Barcode == coupon.Barcode));
                        // The coupon returns to available only if that barcode is not already
                        // there, so repeated activate and deactivate cycles do not duplicate it.
                        if (!_available.Any(c => c.Barcode == coupon.Barcode))
                        {
                            _available.Add(coupon);
                        }
                        var args = new CouponDeactivatedEventArgs(_basket, coupon);
                        CouponDeactivated?.Invoke(this, args);
                    }
                    else
                    {
                        var errorCode = DeactivateCouponErrorCodeMapper.Map(response.TicketResult);
                        var eventArgs = new DeactivateCouponFailedEventArgs(_basket, coupon, errorCode);
                        DeactivateCouponFailed?.Invoke(this, eventArgs);
                    }
                }
                catch
                {
                    // As in Activate, an exception is reported with Other and then rethrown.
                    var eventArgs = new DeactivateCouponFailedEventArgs(_basket, coupon,
                        DeactivateCouponErrorCode.Other);
                    DeactivateCouponFailed?.Invoke(this, eventArgs);
                    throw;
                }
            }
        }

        // Once we setted the startData for the basket we have to retrieve the Coupons for the customer.
        // Based on the value of property "ActivateOnStart" the coupons will get activated at the start or not.
        public void LoadAndActivate(BasketStartData startData)
        {
            ParameterCheck.CheckNotNull(startData, nameof(startData));
            // These guards sit outside the try, so their exceptions reach the caller instead of
            // being logged.
            CheckBasketActive("LoadAndActivate");
            try
            {
                // Coupons are appended to available before any activation, because Activate
                // accepts only coupons found there.
                var avCoupons = GetAndSetAvailableCoupons(startData.CustomerId, startData.Language);

                if (ActivateOnStart)
                {
                    foreach (var avCoupon in avCoupons)
                    {
                        Activate(avCoupon);
                    }
                }
                else
                {
                    // With ActivateOnStart off, coupons whose AllowActivation is false are still
                    // activated, and the rest stay available.
                    var avCouponsVoidActivation = avCoupons.Where(c => !c.AllowActivation);

                    foreach (var avCouponVoidActivation in avCouponsVoidActivation)
                    {
                        Activate(avCouponVoidActivation);
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions here include those that Activate rethrows. They are logged, reported
                // once more as Other with Coupon.Empty and not rethrown, and the loop's remaining
                // coupons are skipped. A coupon that throws therefore produces two failure events.
                LogService.Instance.Error($"{GetType().Name}.LoadAndActivate exception", e);
                var eventArgs = new ActivateCouponFailedEventArgs(this._basket, Coupon.Empty, ActivateCouponErrorCode.Other);
                ActivateCouponFailed?.Invoke(this, eventArgs);
            }
        }

        // Once we continue the basket we have to retrieve the coupons (from ContinueBasket we get the coupons in the initial basket).
        // if the coupon that we got as available is inside the ticket we will move it to the Activated.
        public void Reload(BasketContinueData continueData)
        {
            ParameterCheck.CheckNotNull(continueData, nameof(continueData));
            CheckBasketActive("Reload");
            try
            {
                // Coupons already on the continued basket's ticket move from available to
                // activated without any processor call.
                var avCoupons = GetAndSetAvailableCoupons(continueData.CustomerId, continueData.Language);
                CheckTicketForAlreadyActivatedCoupons(avCoupons);
            }
            catch (Exception e)
            {
                // Errors are only logged; no failure event is raised and nothing is rethrown.
                LogService.Instance.Error($"{GetType().Name}.Reload exception", e);
            }
        }

        /// <summary>
        /// Appends to available and never removes anything from it; only Clear empties that list.
        /// </summary>
        private IEnumerable<Coupon> GetAndSetAvailableCoupons(string customerId, string language)
        {
            var coupons = _couponService.Get(customerId, language);
            _available.AddRange(coupons);
            return coupons;
        }

        private void CheckTicketForAlreadyActivatedCoupons(IEnumerable<Coupon> coupons)
        {
            // A missing or empty link anywhere in BasketData, Ticket or Items leaves nothing to
            // match, so only an info line is logged.
            if (_basketDataProvider.BasketData == null ||
                _basketDataProvider.BasketData.Ticket == null ||
                _basketDataProvider.BasketData.Ticket.Items == null ||
                !_basketDataProvider.BasketData.Ticket.Items.Any())
            {
                LogService.Instance.Info("No coupon was found on the initial basket.");
            }
            else
            {
                foreach (var coupon in coupons)
                {
                    // A coupon counts as already active when any ticket item's scanned barcode
                    // equals the coupon barcode cast to an AIM barcode.
                    if (_basketDataProvider.BasketData.Ticket.Items.Any(i =>
                        i.ScanEntry.Barcode == (Barcodes.Aim.AimBarcode) coupon.Barcode))
                    {
                        _activated.Add(coupon);
                        _available.Remove(_available.Single(c => c.Barcode == coupon.Barcode));
                        LogService.Instance.Info($"Coupon with barcode {coupon.Barcode} was found on the initial basket.");
                    }
                }
            }
        }

        /// <summary>
        /// Empties both lists and leaves ActivateOnStart and event subscriptions untouched.
        /// </summary>
        internal void Clear()
        {
            _activated.Clear();
            _available.Clear();
        }

        private void CheckBasketActive(string methodName)
        {
            // Only Authenticated and Started pass; every other state throws, with the calling
            // method's name in the message.
            if (_basket.BasketState != BasketState.Authenticated && _basket.BasketState != BasketState.Started)
            {
                throw new InvalidBasketOperationException(this._basket, $"{nameof(BasketCoupons)}.{methodName}");
            }
        }
    }
}
