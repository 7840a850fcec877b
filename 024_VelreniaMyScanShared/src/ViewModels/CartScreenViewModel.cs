using System;
using System.Collections.ObjectModel;
using System.Linq;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Shared.Interactions;
using Velrenia.MyScan.Shared.Messages;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.Translations;

namespace Velrenia.MyScan.Shared.ViewModels
{
    /// <summary>
    /// The basket: its items (the added one expanded) and totals, kept up to date as items are added,
    /// removed or change quantity; an emptied basket leads back to the welcome screen.
    /// </summary>
    public class CartScreenViewModel : BaseBasketAwareViewModel, IMvxViewModel<Tuple<ItemAddedEventArgs, bool>>
    {
        private readonly IUserInteractionActivatorOnCartService _userInteractionActivatorOnCartService;
        private readonly MvxInteraction<ScrollToBottomInteraction> _scrollToBottomInteraction = new MvxInteraction<ScrollToBottomInteraction>();
        private Tuple<ItemAddedEventArgs, bool> _addedItem;

        public CartScreenViewModel(
            IMvxMessenger messenger,
            IUIFlowService uiFlowService,
            ISoftScanButtonBindService softButtonVisibility,
            IErrorHandlerService errorHandlerService,
            IUserInteractionActivatorOnCartService userInteractionActivatorOnCartService)
            : base(messenger, uiFlowService, softButtonVisibility, errorHandlerService)
        {
            _userInteractionActivatorOnCartService = userInteractionActivatorOnCartService;
            Subscribe<CartItemExpendedChangedMessage>(OnCartItemExpendedChanged);
        }

        public IMvxAsyncCommand GoToWelcomeScreenCommand { get; set; }

        public IMvxAsyncCommand<ItemAddedEventArgs> GoToItemDetailsScreenCommand { get; set; }

        public IMvxAsyncCommand GoToCouponsScreenCommand { get; set; }

        public IMvxAsyncCommand GoToEotInformationScreenCommand { get; set; }

        public IMvxInteraction<ScrollToBottomInteraction> ScrollToBottomInteraction => _scrollToBottomInteraction;

        public ObservableCollection<CartItemViewModel> Items => Session.Instance.CartItems;

        public string HeaderTitle => TextSource.GetText(TranslationKeys.CartScreenHeaderTitle);

        public string TotalItemsLabel => TextSource.GetText(TranslationKeys.WelcomeScreenTotalItems);

        public string TotalLabel => TextSource.GetText(TranslationKeys.WelcomeScreenTotalPrice);

        public string SavingsLabel => TextSource.GetText(TranslationKeys.GenericSavings);

        public string TotalItems => Session.Instance.TotalItems;

        public string Totals => Session.Instance.Totals;

        public string Savings => Session.Instance.Savings;

        public void Prepare(Tuple<ItemAddedEventArgs, bool> parameter)
        {
            _addedItem = parameter;
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();
            ExpandItem(Session.Instance.ExpandedItemId, _addedItem?.Item2 == true);
            if (_addedItem != null)
            {
                AgeVerification(_addedItem.Item1);
                CheckItemMessages(_addedItem.Item1.Item);
                _addedItem = null;
            }
        }

        protected override void RegisterEvents()
        {
            base.RegisterEvents();
            if (CoreAppEngine != null)
            {
                CoreAppEngine.Basket.ItemAdded += OnItemAdded;
                CoreAppEngine.Basket.ItemRemoved += OnItemRemoved;
                CoreAppEngine.Basket.QuantityUpdated += OnQuantityUpdated;
            }
        }

        protected override void UnRegisterEvents()
        {
            if (CoreAppEngine != null)
            {
                CoreAppEngine.Basket.ItemAdded -= OnItemAdded;
                CoreAppEngine.Basket.ItemRemoved -= OnItemRemoved;
                CoreAppEngine.Basket.QuantityUpdated -= OnQuantityUpdated;
            }

            base.UnRegisterEvents();
        }

        protected override void OnItemAdded(object sender, ItemAddedEventArgs e)
        {
            base.OnItemAdded(sender, e);
            NotificationService.Publish(new DismissProgressPopupMessage(this, new DisplayAlertPopupEventArgs()));
            Session.Instance.ExpandedItemId = Session.Instance.SelectedItemId;
            ItemsChanged();
            ExpandItem(Session.Instance.ExpandedItemId, true);
            AgeVerification(e);
            CheckItemMessages(e.Item);
        }

        private void OnItemRemoved(object sender, ItemRemovedEventArgs e)
        {
            NotificationService.Publish(new DismissProgressPopupMessage(this, new DisplayAlertPopupEventArgs()));
            Session.Instance.LoadItems();
            ItemsChanged();
            if (Items == null || Items.Count == 0)
            {
                GoToWelcomeScreenCommand.Execute();
            }
        }

        private void OnQuantityUpdated(object sender, QuantityUpdatedEventArgs e)
        {
            Session.Instance.LoadItems();
            ItemsChanged();
            ExpandItem(Session.Instance.ExpandedItemId, true);
        }

        private void ItemsChanged()
        {
            _userInteractionActivatorOnCartService.SetIsNoLongerUpdatingCartItemQuantity();
            RaisePropertyChanged(() => Items);
            RaisePropertyChanged(() => TotalItems);
            RaisePropertyChanged(() => Totals);
            RaisePropertyChanged(() => Savings);
        }

        private void ExpandItem(string itemId, bool expand)
        {
            var item = Items?.FirstOrDefault(i => i.Id == itemId);
            if (item != null)
            {
                item.IsExpended = expand;
            }
        }

        private void OnCartItemExpendedChanged(CartItemExpendedChangedMessage message)
        {
            if (message.IsLastItemExpanded)
            {
                _scrollToBottomInteraction.Raise(new ScrollToBottomInteraction());
            }
        }
    }
}
