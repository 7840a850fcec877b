/*
 * Shows the basket's coupons as a bindable list and reacts to items scanned while the screen is
 * up. The list is built once in the constructor from the available and activated coupons combined,
 * and nothing in this class refreshes it afterwards. While events are registered, each added
 * basket item does three things: it publishes a message to dismiss the progress popup, it
 * schedules navigation to the item details screen for after the popup transition, and it marks the
 * newest cart entry with that barcode as the session's selected item.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.Coupons;
using Velrenia.MyScan.Core.Exceptions;
using Velrenia.MyScan.Shared.Converters;
using Velrenia.MyScan.Shared.Messages;
using Velrenia.MyScan.Shared.Models;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.Translations;

namespace Velrenia.MyScan.Shared.ViewModels
{
    public class CouponsScreenViewModel : BaseBasketAwareViewModel
    {
        public IMvxAsyncCommand GoToWelcomeOrCartScreenCommand { get; set; }
        public IMvxAsyncCommand<ItemAddedEventArgs> GoToItemDetailsScreenCommand { get; set; }

        public string HeaderTitle => TextSource.GetText(TranslationKeys.CouponsScreenHeaderTitle);

        public IMvxAsyncCommand<CouponItemViewModel> CouponSelectedCommand { get; set; }

        public ObservableCollection<CouponItemViewModel> Coupons { get; }

        /// <summary>
        /// The null-conditional comparison gives false both for a null collection and for an empty
        /// one.
        /// </summary>
        public bool HasCoupons => Coupons?.Count > 0;

        /// <summary>
        /// Union drops duplicates by Coupon equality, so a coupon that is both available and
        /// activated appears once. The query is evaluated again on every access.
        /// </summary>
        private IEnumerable<Coupon> AllCoupons => CoreAppEngine.Basket.Coupons.Available.Union(CoreAppEngine.Basket.Coupons.Activated);

        public CouponsScreenViewModel(
            IMvxMessenger messenger,
            IUIFlowService uiFlowService,
            ISoftScanButtonBindService softButtonVisibility,
            IErrorHandlerService errorHandlerService)
            : base(messenger, uiFlowService, softButtonVisibility, errorHandlerService)
        {
            Coupons = new ObservableCollection<CouponItemViewModel>(ListItemModelToListItemViewModelConvertor.ConvertSourceList<Coupon, CouponItemViewModel>(AllCoupons));
        }

        protected override void RegisterEvents()
        {
            base.RegisterEvents();

            CoreAppEngine.Basket.ItemAdded += OnItemAdded;
        }

        protected override void UnRegisterEvents()
        {
            CoreAppEngine.Basket.ItemAdded -= OnItemAdded;

            base.UnRegisterEvents();
        }

        protected override void OnItemAdded(object sender, ItemAddedEventArgs e)
        {
            base.OnItemAdded(sender, e);

            NotificationService.Publish(new DismissProgressPopupMessage(this, new DisplayAlertPopupEventArgs(popupTransitionCompletedAction: () => { GoToItemDetailsScreenCommand.Execute(e); })));

            var item = Session.Instance.CartItems.LastOrDefault(i => i.Barcode == e.Item.Barcode);
            Session.Instance.SelectedItemId = item?.Id;
        }
    }
}
