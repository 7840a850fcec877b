using System.Linq;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Velrenia.MyScan.Core.Baskets.Coupons;
using Velrenia.MyScan.Core.Coupons;
using Velrenia.MyScan.Shared.Messages;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.Translations;
using Velrenia.MyScan.Shared.ViewModels;

namespace Velrenia.MyScan.Mobile.ViewModels
{
    /// <summary>
    /// One coupon: its texts and picture, and activating or deactivating it for the basket.
    /// </summary>
    public class CouponDetailViewModel : BaseViewModel, IMvxViewModel<Coupon>
    {
        private Coupon _coupon;

        public CouponDetailViewModel(IUIFlowService uiFlowService) : base(uiFlowService)
        {
            ActivateCommand = new MvxCommand(() => ErrorHandlerService.Execute(() => CoreAppEngine.Basket.Coupons.Activate(_coupon)), () => _coupon?.AllowActivation == true && !IsActivated);
            DeactivateCommand = new MvxCommand(() => ErrorHandlerService.Execute(() => CoreAppEngine.Basket.Coupons.Deactivate(_coupon)), () => IsActivated);
        }

        public IMvxAsyncCommand GoBackToCouponsScreenCommand { get; set; }

        public IMvxCommand ActivateCommand { get; }

        public IMvxCommand DeactivateCommand { get; }

        public string Barcode => _coupon?.Barcode;

        public string Title => _coupon?.Title;

        public string Body => _coupon?.Body;

        public string ImageUri => _coupon?.ImageUri;

        public bool AllowActivation => _coupon?.AllowActivation == true;

        public bool IsActivated => CoreAppEngine?.Basket?.Coupons.Activated.Any(c => c.Barcode == _coupon?.Barcode) == true;

        public void Prepare(Coupon parameter)
        {
            _coupon = parameter;
        }

        protected override void RegisterEvents()
        {
            base.RegisterEvents();
            CoreAppEngine.Basket.Coupons.CouponActivated += OnCouponChanged;
            CoreAppEngine.Basket.Coupons.CouponDeactivated += OnCouponChanged;
            CoreAppEngine.Basket.Coupons.ActivateCouponFailed += OnActivateCouponFailed;
            CoreAppEngine.Basket.Coupons.DeactivateCouponFailed += OnDeactivateCouponFailed;
        }

        protected override void UnRegisterEvents()
        {
            CoreAppEngine.Basket.Coupons.CouponActivated -= OnCouponChanged;
            CoreAppEngine.Basket.Coupons.CouponDeactivated -= OnCouponChanged;
            CoreAppEngine.Basket.Coupons.ActivateCouponFailed -= OnActivateCouponFailed;
            CoreAppEngine.Basket.Coupons.DeactivateCouponFailed -= OnDeactivateCouponFailed;
            base.UnRegisterEvents();
        }

        private void OnCouponChanged(object sender, System.EventArgs e)
        {
            RaisePropertyChanged(() => IsActivated);
            ActivateCommand.RaiseCanExecuteChanged();
            DeactivateCommand.RaiseCanExecuteChanged();
        }

        private void OnActivateCouponFailed(object sender, ActivateCouponFailedEventArgs e) => ShowError(TranslationKeys.CouponActivatedFailedErrorMessage);

        private void OnDeactivateCouponFailed(object sender, DeactivateCouponFailedEventArgs e) => ShowError(TranslationKeys.CouponDeactivatedFailedErrorMessage);

        private void ShowError(string messageKey)
        {
            NotificationService.Publish(new DisplayAlertPopupMessage(this, new DisplayAlertPopupEventArgs(null, null,
                TextSource.GetText(TranslationKeys.GenericErrorTitle),
                TextSource.GetText(messageKey),
                TextSource.GetText(TranslationKeys.GenericOk))));
        }
    }
}
