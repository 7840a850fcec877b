/*
 * Wraps another coupon handler so each activation, deactivation and event relay runs through a
 * LogExecutor named after this class. Reads and ActivateOnStart pass straight to the inner
 * handler. The constructor subscribes to all four inner events and re-raises each one from this
 * wrapper's own event, keeping the inner sender, so subscribers attach to the wrapper instead of
 * the wrapped instance.
 */
using System;
using System.Collections.Generic;
using Velrenia.MyScan.Core.Baskets.Coupons;
using Velrenia.MyScan.Core.Coupons;
using Velrenia.MyScan.Core.Logging;

namespace Velrenia.MyScan.Core.Selfscan.Baskets.Coupons
{
    internal class LogBasketCoupons : IBasketCoupons
    {
        private readonly IBasketCoupons _basketCoupons;
        private readonly LogExecutor _logExecutor;

        public LogBasketCoupons(IBasketCoupons basketCoupons)
        {
            _basketCoupons = basketCoupons ?? throw new ArgumentNullException(nameof(basketCoupons));
            _logExecutor = new LogExecutor(GetType().Name);
            // Subscribing happens once, here, so events the inner handler raises during Activate
            // or Deactivate reach this wrapper's subscribers.
            _basketCoupons.ActivateCouponFailed += HandleActivateCouponFailed;
            _basketCoupons.CouponActivated += HandleCouponActivated;
            _basketCoupons.CouponDeactivated += HandleCouponDeactivated;
            _basketCoupons.DeactivateCouponFailed += HandleDeactivateCouponFailed;
        }

        /// <summary>
        /// Both the getter and the setter delegate, so setting ActivateOnStart here changes the
        /// inner handler's value.
        /// </summary>
        public bool ActivateOnStart { get => _basketCoupons.ActivateOnStart; set => _basketCoupons.ActivateOnStart = value; }

        public IEnumerable<Coupon> Activated => _basketCoupons.Activated;

        public IEnumerable<Coupon> Available => _basketCoupons.Available;

        public IEnumerable<Coupon> Redeemed => _basketCoupons.Redeemed;

        public event EventHandler<ActivateCouponFailedEventArgs> ActivateCouponFailed;
        public event EventHandler<CouponActivatedEventArgs> CouponActivated;
        public event EventHandler<CouponDeactivatedEventArgs> CouponDeactivated;
        public event EventHandler<DeactivateCouponFailedEventArgs> DeactivateCouponFailed;


        public void Activate(Coupon coupon)
        {
            // The inner Activate runs only inside the executor's Execute call, under the name
            // Activate.
            _logExecutor.Execute(nameof(Activate), () => _basketCoupons.Activate(coupon));
        }

        public void Deactivate(Coupon coupon)
        {
            _logExecutor.Execute(nameof(Deactivate), () => _basketCoupons.Deactivate(coupon));
        }

        private void HandleActivateCouponFailed(object sender, ActivateCouponFailedEventArgs e)
        {
            // The original sender is forwarded, so handlers receive the inner coupon handler as
            // sender, not this wrapper.
            _logExecutor.Execute(nameof(HandleActivateCouponFailed), () => ActivateCouponFailed?.Invoke(sender, e));
        }

        private void HandleCouponActivated(object sender, CouponActivatedEventArgs e)
        {
            _logExecutor.Execute(nameof(HandleCouponActivated), () => CouponActivated?.Invoke(sender, e));
        }

        private void HandleCouponDeactivated(object sender, CouponDeactivatedEventArgs e)
        {
            _logExecutor.Execute(nameof(HandleCouponDeactivated), () => CouponDeactivated?.Invoke(sender, e));
        }

        private void HandleDeactivateCouponFailed(object sender, DeactivateCouponFailedEventArgs e)
        {
            _logExecutor.Execute(nameof(HandleDeactivateCouponFailed), () => DeactivateCouponFailed?.Invoke(sender, e));
        }
    }
}
