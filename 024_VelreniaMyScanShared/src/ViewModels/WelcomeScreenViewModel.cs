/*
 * Runs the welcome screen, showing its texts and the session's store name and listening for items
 * added to the basket. When an item arrives, it publishes a message that dismisses the progress
 * popup with a callback that navigates to the cart. It then marks the newest cart item with the
 * same barcode as both selected and expanded in Session.
 */
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Shared.Messages;
using Velrenia.MyScan.Shared.Models;
using Velrenia.MyScan.Shared.Services;
using System;
using System.Linq;
using Velrenia.MyScan.Shared.Translations;

namespace Velrenia.MyScan.Shared.ViewModels
{
    public class WelcomeScreenViewModel : BaseBasketAwareViewModel
    {
        private string _storeLocation;

        public IMvxAsyncCommand<Tuple<ItemAddedEventArgs,bool>> GoToCartScreenCommand { get; set; }

        public IMvxAsyncCommand GoToCouponsScreenCommand { get; set; }

        public override bool HasMenu => true;

        public string HeaderTitle => TextSource.GetText(TranslationKeys.CartScreenHeaderTitle);

        public string InformationText => TextSource.GetText(TranslationKeys.WelcomeScreenInformationText2);

        public string ScanHintText => TextSource.GetText(TranslationKeys.WelcomeScreenScanHintText);

        public string StoreLocation
        {
            get { return _storeLocation; }
            set { _storeLocation = value; RaisePropertyChanged(() => StoreLocation); }
        }

        public WelcomeScreenViewModel(IMvxMessenger messenger, IUIFlowService uiFlowService, ISoftScanButtonBindService softButtonVisibility, IErrorHandlerService errorHandlerService) : base(messenger, uiFlowService, softButtonVisibility, errorHandlerService)
        {
        }

        protected override void RegisterEvents()
        {
            base.RegisterEvents();
            // When CoreAppEngine is null, no handler is attached. UnRegisterEvents detaches the
            // handler the same way before calling base.
            if (CoreAppEngine != null)
            {
                CoreAppEngine.Basket.ItemAdded += OnItemAdded;
            }
        }

        protected override void UnRegisterEvents()
        {
            if (CoreAppEngine != null)
            {
                CoreAppEngine.Basket.ItemAdded -= OnItemAdded;
            }

            base.UnRegisterEvents();
        }

        protected override void OnItemAdded(object sender, ItemAddedEventArgs e)
        {
            base.OnItemAdded(sender, e);

            NotificationService.Publish(new DismissProgressPopupMessage(this,
                new DisplayAlertPopupEventArgs(
                    null,
                    () => GoToCartScreenCommand?.Execute(Tuple.Create(e, true)),
                    null, null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    false)));

            // LastOrDefault picks the latest matching line. With cart barcodes A, B, A (ids 1, 2,
            // 3) and an added A, both ids become 3; if nothing matches, both are set to null.
            Session.Instance.SelectedItemId = Session.Instance.CartItems.LastOrDefault(i => i.Barcode == e.Item.Barcode)?.Id;
            Session.Instance.ExpandedItemId = Session.Instance.CartItems.LastOrDefault(i => i.Barcode == e.Item.Barcode)?.Id;
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();
            // Re-read every time the view appears so a store change shows up, and the setter
            // raises PropertyChanged.
            StoreLocation = Session.Instance.StoreName;
        }
    }
}
