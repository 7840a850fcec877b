/*
 * The basket of one shopping trip on the store's self-scan server. It keeps the basket's state and
 * data, hands each operation to the basket processor (the ticket on the server), and lets the
 * response handlers of Add, Remove, Cancel, Continue and Finish raise its events (the calls
 * without Async) or build the response data (the Async calls). States: NotInitialized until a
 * start; Starting while a trip is started or continued; Started while shopping; Finishing while
 * the trip is ended, back to the state before on failure or StartFinished once the server took
 * the ticket (paid, or a rescan is asked for); Cancelled after a cancel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DataClassifications.Session;
using Velrenia.MyScan.Core.Barcodes;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.Baskets.AgeVerification;
using Velrenia.MyScan.Core.Baskets.Coupons;
using Velrenia.MyScan.Core.Baskets.Data;
using Velrenia.MyScan.Core.Baskets.ShoppingLists;
using Velrenia.MyScan.Core.Baskets.View;
using Velrenia.MyScan.Core.Coupons;
using Velrenia.MyScan.Core.Logging;
using Velrenia.MyScan.Core.MyPromo;
using Velrenia.MyScan.Core.Selfscan.Baskets.Add;
using Velrenia.MyScan.Core.Selfscan.Baskets.AgeVerification;
using Velrenia.MyScan.Core.Selfscan.Baskets.Cancel;
using Velrenia.MyScan.Core.Selfscan.Baskets.Continue;
using Velrenia.MyScan.Core.Selfscan.Baskets.Coupons;
using Velrenia.MyScan.Core.Selfscan.Baskets.Data;
using Velrenia.MyScan.Core.Selfscan.Baskets.Finish;
using Velrenia.MyScan.Core.Selfscan.Baskets.Remove;
using Velrenia.MyScan.Core.Selfscan.Baskets.ShoppingLists;
using Velrenia.MyScan.Core.Selfscan.Baskets.UpdateQuantity;
using Velrenia.MyScan.Core.Selfscan.Baskets.View;
using Velrenia.MyScan.Core.Selfscan.Cache;
using Velrenia.MyScan.Core.Selfscan.ProgramParameters;
using Velrenia.MyScan.Core.Settings;
using Velrenia.Selfscan;
using Velrenia.ShoppingTripInfo.DTO;
using EndOfTicketResultDTO = global::Selfscan.DTO.EndOfTicketResultDTO;
using Item = Velrenia.MyScan.Core.Baskets.Data.Item;
using Packaging = Velrenia.MyScan.Core.Baskets.Data.Packaging;

namespace Velrenia.MyScan.Core.Selfscan.Baskets
{
    internal class Basket : IBasket, IBasketDataProvider, IRescanConfirmationBasket, IBasketAddHelper, IBasketRemoveHelper,
        IBasketUpdateQuantityHelper, IBasketCancelHelper, IBasketContinueHelper, IBasketFinishHelper
    {
        private readonly IBasketProcessor _basketProcessor;
        private readonly IFinishBasket _finishBasket;
        private readonly IRescanMaybeHandler _rescanMaybeHandler;
        private readonly ICancelBasket _cancelBasket;
        private readonly Parameters _parameters;
        private readonly BasketData _basketData = new BasketData();
        private readonly BasketAgeVerification _ageVerification = new BasketAgeVerification();
        private readonly BasketCoupons _basketCoupons;
        private readonly ShoppingList _shoppingList;
        private readonly object _lock = new object();
        private BasketState _basketState = BasketState.NotInitialized;
        private int _unknownItemsCount;
        private int _lastPosNumber;
        private int _lastFinishBasketType;

        public Basket(IBasketProcessor basketProcessor, IFinishBasket finishBasket, IRescanMaybeHandler rescanMaybeHandler, ICouponService couponService,
            ICancelBasket cancelBasket, Parameters parameters, AuthenticationSettings authenticationSettings)
        {
            _basketProcessor = basketProcessor ?? throw new ArgumentNullException(nameof(basketProcessor));
            _finishBasket = finishBasket ?? throw new ArgumentNullException(nameof(finishBasket));
            _rescanMaybeHandler = rescanMaybeHandler ?? throw new ArgumentNullException(nameof(rescanMaybeHandler));
            _cancelBasket = cancelBasket ?? throw new ArgumentNullException(nameof(cancelBasket));
            _parameters = parameters ?? throw new ArgumentNullException(nameof(parameters));

            _basketProcessor.Initialize(_basketData);
            _basketCoupons = new BasketCoupons(this, this, _basketProcessor, couponService);
            Coupons = new LogBasketCoupons(_basketCoupons);
            _shoppingList = new ShoppingList(this);
        }

        public event EventHandler<ItemAddedEventArgs> ItemAdded;
        public event EventHandler<AddItemFailedEventArgs> AddItemFailed;
        public event EventHandler<PackagingRequiredEventArgs> PackagingRequired;
        public event EventHandler<ItemRemovedEventArgs> ItemRemoved;
        public event EventHandler<RemoveItemFailedEventArgs> RemoveItemFailed;
        public event EventHandler<QuantityUpdatedEventArgs> QuantityUpdated;
        public event EventHandler<UpdateQuantityFailedEventArgs> UpdateQuantityFailed;
        public event EventHandler<BasketStartedEventArgs> Started;
        public event EventHandler<BasketStartFailedEventArgs> StartFailed;
        public event EventHandler<BasketContinuedEventArgs> Continued;
        public event EventHandler<BasketContinueFailedEventArgs> ContinueFailed;
        public event EventHandler<BasketCanceledEventArgs> Canceled;
        public event EventHandler<BasketCancelFailedEventArgs> CancelFailed;
        public event EventHandler<BasketFinishedEventArgs> Finished;
        public event EventHandler<BasketFinishFailedEventArgs> FinishFailed;
        public event EventHandler<BasketRescanMessageEventArgs> RescanMessage;
        public event EventHandler<BasketRescanRequiredEventArgs> RescanRequired;
        public event EventHandler<BasketResetedEventArgs> Reseted;
        public event EventHandler<BasketResetFailedEventArgs> ResetFailed;
        public event EventHandler<DigitalReceiptRetrievedEventArgs> DigitalReceiptRetrieved;
        public event EventHandler<RetrieveDigitalReceiptFailedEventArgs> RetrieveDigitalReceiptFailed;
        public event EventHandler<BasketFinishRequiredEventArgs> FinishRequired;

        public IBasketAgeVerification AgeVerification => _ageVerification;

        public IBasketData BasketData => _basketData;

        public BasketState BasketState => _basketState;

        public IBasketCoupons Coupons { get; }

        public IShoppingList ShoppingList => _shoppingList;

        public IReadOnlyDictionary<string, string> Attributes =>
            _basketData.Ticket?.Data?.Attributes?.ToDictionary(attr => attr.Key, attr => attr.Value?.FirstOrDefault()) ?? new Dictionary<string, string>();

        IBasket IBasketAddHelper.Basket => this;
        IBasket IBasketRemoveHelper.Basket => this;
        IBasket IBasketUpdateQuantityHelper.Basket => this;
        IBasket IBasketCancelHelper.Basket => this;
        IBasket IBasketFinishHelper.Basket => this;
        BasketData IBasketDataProvider.BasketData => _basketData;
        BasketData IBasketAddHelper.BasketData => _basketData;
        BasketData IBasketRemoveHelper.BasketData => _basketData;
        BasketData IBasketFinishHelper.BasketData => _basketData;

        #region Views

        public IBasketView CreateCompressedView(CompressedBasketViewOptions options = null)
        {
            return InitializeView(new CompressedBasketView(options ?? new CompressedBasketViewOptions()));
        }

        public IBasketView CreateUncompressedView(UncompressedBasketViewOptions options = null)
        {
            return InitializeView(new UncompressedBasketView(options ?? new UncompressedBasketViewOptions()));
        }

        private IBasketView InitializeView(AbstractBasketView view)
        {
            if (_basketData.Ticket != null)
            {
                view.Initialize(_basketData);
            }

            return view;
        }

        #endregion

        #region Start, continue, reset

        public void Start(BasketStartData startData)
        {
            ParameterCheck.CheckNotNull(startData, nameof(startData));
            try
            {
                StartOrContinue(startData);
                startData.BasketId = _basketData.BasketId;
                LoadMediaAndCoupons(startData);
                Started?.Invoke(this, new BasketStartedEventArgs(this, startData, GetEventAdvertisements(SelfScanEvents.WelcomeScreen)));
            }
            catch (Exception e)
            {
                LogService.Instance.Error($"{GetType().Name}.Start exception", e);
                _basketState = BasketState.NotInitialized;
                StartFailed?.Invoke(this, new BasketStartFailedEventArgs(this, startData));
            }
        }

        public void Continue(BasketContinueData continueData)
        {
            ContinueBasket(continueData, new ContinueResponseHandlerSync(this));
        }

        public Task<BasketContinueResponseData> ContinueAsync(BasketContinueData continueData)
        {
            return Task.Run(() =>
            {
                var handler = new ContinueResponseHandlerAsync();
                ContinueBasket(continueData, handler);
                return handler.ResponseData;
            });
        }

        private void ContinueBasket(BasketContinueData continueData, ContinueResponseHandler handler)
        {
            ParameterCheck.CheckNotNull(continueData, nameof(continueData));
            try
            {
                var startData = new BasketStartData(continueData.CustomerId, continueData.Language, continueData.StoreId, continueData.BasketId);
                StartOrContinue(startData);

                BasketState tripState = _basketData.ShoppingTripStatus;
                if (tripState != BasketState.TripStarted && tripState != BasketState.ReadingItems)
                {
                    throw new InvalidOperationException($"The shopping trip {continueData.BasketId} can not be continued in state {tripState}.");
                }

                _basketProcessor.InitializeMediaProvider(startData);
                _basketCoupons.Reload(continueData);
                handler.HandleSuccess(this, continueData, GetEventAdvertisements(SelfScanEvents.WelcomeScreen));
            }
            catch (Exception e)
            {
                LogService.Instance.Error($"{GetType().Name}.Continue exception", e);
                _basketState = BasketState.NotInitialized;
                handler.HandleError(this, continueData);
            }
        }

        /// <summary>
        /// Starts a new trip, or continues the one that the start data name, on a cleared basket.
        /// </summary>
        private void StartOrContinue(BasketStartData startData)
        {
            lock (_lock)
            {
                ClearBasket();
                _basketState = BasketState.Starting;
                _basketProcessor.Start(startData);
                _basketState = BasketState.Started;
            }
        }

        /// <summary>
        /// Loads the media and the coupons of a newly started trip; coupons activate once the basket is started.
        /// </summary>
        private void LoadMediaAndCoupons(BasketStartData startData)
        {
            _basketProcessor.InitializeMediaProvider(startData);
            _basketCoupons.LoadAndActivate(startData);
        }

        /// <summary>
        /// Abandons the basket's trip, its coupons, age checks and shopping list.
        /// </summary>
        private void ClearBasket()
        {
            _basketState = BasketState.AbandoningBasket;
            _basketData.Clear();
            _basketCoupons.Clear();
            _ageVerification.Clear();
            ItemAdditionalDataCache.ClearAdditionalInformation();
            _unknownItemsCount = 0;
            if (_shoppingList.IsActive)
            {
                _shoppingList.Deactivate();
            }
        }

        public void Reset()
        {
            try
            {
                lock (_lock)
                {
                    ClearBasket();
                    _basketState = BasketState.NotInitialized;
                }

                Reseted?.Invoke(this, new BasketResetedEventArgs(this));
            }
            catch (Exception e)
            {
                LogService.Instance.Error($"{GetType().Name}.Reset exception", e);
                ResetFailed?.Invoke(this, new BasketResetFailedEventArgs(this));
            }
        }

        #endregion

        #region Add

        public void Add(ItemBarcode barcode) => AddSync(barcode, false, () => _basketProcessor.Add(barcode));

        public void Add(ItemBarcode barcode, int quantity) => AddSync(barcode, false, () => _basketProcessor.Add(barcode, quantity));

        public void Add(ItemBarcode barcode, Packaging packaging) => AddSync(barcode, false, () => _basketProcessor.Add(barcode, packaging));

        public void Add(ItemBarcode barcode, Packaging packaging, int quantity) => AddSync(barcode, false, () => _basketProcessor.Add(barcode, packaging, quantity));

        public void AddUnknown(ItemBarcode barcode) => AddSync(barcode, true, () => _basketProcessor.AddUnknown(barcode));

        public void AddUnknown(ItemBarcode barcode, int quantity) => AddSync(barcode, true, () => _basketProcessor.AddUnknown(barcode, quantity));

        public Task<AddItemResponseData> AddAsync(ItemBarcode barcode) => AddAsync(barcode, false, () => _basketProcessor.Add(barcode));

        public Task<AddItemResponseData> AddAsync(ItemBarcode barcode, int quantity) => AddAsync(barcode, false, () => _basketProcessor.Add(barcode, quantity));

        public Task<AddItemResponseData> AddAsync(ItemBarcode barcode, Packaging packaging) => AddAsync(barcode, false, () => _basketProcessor.Add(barcode, packaging));

        public Task<AddItemResponseData> AddAsync(ItemBarcode barcode, Packaging packaging, int quantity) => AddAsync(barcode, false, () => _basketProcessor.Add(barcode, packaging, quantity));

        public Task<AddItemResponseData> AddUnknownAsync(ItemBarcode barcode) => AddAsync(barcode, true, () => _basketProcessor.AddUnknown(barcode));

        public Task<AddItemResponseData> AddUnknownAsync(ItemBarcode barcode, int quantity) => AddAsync(barcode, true, () => _basketProcessor.AddUnknown(barcode, quantity));

        private void AddSync(ItemBarcode barcode, bool isUnknownItem, Func<BasketProcessorResponse> add)
        {
            var response = Process(barcode, "Add", add);
            if (isUnknownItem)
            {
                AddResponseHandlerSync.HandleUnknown(this, barcode, response);
            }
            else
            {
                AddResponseHandlerSync.Handle(this, barcode, response);
            }
        }

        private Task<AddItemResponseData> AddAsync(ItemBarcode barcode, bool isUnknownItem, Func<BasketProcessorResponse> add)
        {
            return Task.Run(() =>
            {
                var response = Process(barcode, "AddAsync", add);
                return isUnknownItem
                    ? AddResponseHandlerAsync.HandleUnknown(this, barcode, response)
                    : AddResponseHandlerAsync.Handle(this, barcode, response);
            });
        }

        void IBasketAddHelper.RaiseAddItemFailed(AddItemFailedEventArgs eventArgs) => AddItemFailed?.Invoke(this, eventArgs);

        void IBasketAddHelper.RaiseItemAdded(ItemAddedEventArgs eventArgs) => ItemAdded?.Invoke(this, eventArgs);

        void IBasketAddHelper.RaisePackagingRequired(PackagingRequiredEventArgs eventArgs) => PackagingRequired?.Invoke(this, eventArgs);

        public Item PriceCheck(ItemBarcode barcode) => _basketProcessor.PriceCheck(barcode);

        void IBasketAddHelper.UpdateAgeVerificationData(ScanEntry scanEntry, out bool isAgeVerificationRequired, out byte ageRequirementForAddedItems)
        {
            ageRequirementForAddedItems = GetAgeRequired(_basketData.Ticket.GetItems(scanEntry));
            UpdateAgeRequired(_basketData.Ticket.Items);
            isAgeVerificationRequired = ageRequirementForAddedItems > _ageVerification.AgeVerified;
        }

        void IBasketAddHelper.UpdateUnknownItemsCount(Item item, bool isUnknownItem)
        {
            if (isUnknownItem)
            {
                _unknownItemsCount += item.Quantity;
            }
        }

        #endregion

        #region Remove

        public void Remove(ViewItem item)
        {
            ParameterCheck.CheckNotNull(item, nameof(item));
            new RemoveResponseHandlerSync(this).Handle(item, Process(item.MainItem, "Remove", () => _basketProcessor.Remove(item)));
        }

        public void Remove(ItemBarcode barcode)
        {
            RemoveByBarcode(barcode, new RemoveResponseHandlerSync(this));
        }

        public Task<RemoveItemResponseData> RemoveAsync(ViewItem item)
        {
            ParameterCheck.CheckNotNull(item, nameof(item));
            return Task.Run(() =>
            {
                var handler = new RemoveResponseHandlerAsync(this);
                handler.Handle(item, Process(item.MainItem, "RemoveAsync", () => _basketProcessor.Remove(item)));
                return handler.Result;
            });
        }

        public Task<RemoveItemResponseData> RemoveAsync(ItemBarcode barcode)
        {
            return Task.Run(() =>
            {
                var handler = new RemoveResponseHandlerAsync(this);
                RemoveByBarcode(barcode, handler);
                return handler.Result;
            });
        }

        /// <summary>
        /// Removes the last scan of the item with the barcode.
        /// </summary>
        private void RemoveByBarcode(ItemBarcode barcode, RemoveResponseHandler handler)
        {
            ParameterCheck.CheckNotNull(barcode, nameof(barcode));
            CheckBasketStarted("Remove");

            var ticketItem = _basketData.Ticket.Items.LastOrDefault(i => i.ItemType == ItemType.Regular && i.ScanEntry.Barcode.BarcodeString == barcode.BarcodeString);
            if (ticketItem == null)
            {
                handler.Handle(barcode, RemoveItemErrorCode.ItemNotFound);
                return;
            }

            Item item = ItemMapper.Map(ticketItem, ItemAdditionalDataCache.GetAdditionalItemInfo(barcode.BarcodeString));
            handler.Handle(item, Process(item, "Remove", () => _basketProcessor.Remove(item)));
        }

        public void UpdateAgeRequired(IEnumerable<Velrenia.Selfscan.Item> items)
        {
            _ageVerification.AgeRequired = GetAgeRequired(items);
        }

        private static byte GetAgeRequired(IEnumerable<Velrenia.Selfscan.Item> items)
        {
            return items.Select(i => i.Attributes.GetValueOrDefault("AgeRequired", (byte)0)).DefaultIfEmpty((byte)0).Max();
        }

        void IBasketRemoveHelper.RaiseItemRemoved(ItemRemovedEventArgs eventArgs) => ItemRemoved?.Invoke(this, eventArgs);

        void IBasketRemoveHelper.RaiseRemoveItemFailed(RemoveItemFailedEventArgs eventArgs) => RemoveItemFailed?.Invoke(this, eventArgs);

        public void UpdateShoppingList(bool isAdd, AbstractItem item, bool raiseEvent)
        {
            var quantityInBasket = _basketData.Ticket.Items.Count(i => i.ItemType == ItemType.Regular && i.ScanEntry.Barcode.BarcodeString == item.Barcode);
            _shoppingList.ChangeItemCheckedOff(isAdd, item, quantityInBasket, raiseEvent);
        }

        #endregion

        #region Quantity

        public void IncrementQuantity(ViewItem item) => UpdateQuantity(item, item.Quantity + 1);

        public void DecrementQuantity(ViewItem item) => UpdateQuantity(item, item.Quantity - 1);

        public void UpdateQuantity(ViewItem item, int newQuantity)
        {
            var response = ChangeQuantity(item, ref newQuantity);
            if (response.TicketResult == TicketResult.Success)
            {
                ((IBasketUpdateQuantityHelper)this).RaiseQuantityUpdated(new QuantityUpdatedEventArgs(this, item, newQuantity));
            }
            else
            {
                ((IBasketUpdateQuantityHelper)this).RaiseUpdateQuantityFailed(new UpdateQuantityFailedEventArgs(this, item, newQuantity, MapUpdateQuantityError(response.TicketResult)));
            }
        }

        public Task<UpdateQuantityResponseData> IncrementQuantityAsync(ViewItem item) => UpdateQuantityAsync(item, item.Quantity + 1);

        public Task<UpdateQuantityResponseData> DecrementQuantityAsync(ViewItem item) => UpdateQuantityAsync(item, item.Quantity - 1);

        public Task<UpdateQuantityResponseData> UpdateQuantityAsync(ViewItem item, int newQuantity)
        {
            return Task.Run(() =>
            {
                var response = ChangeQuantity(item, ref newQuantity);
                return response.TicketResult == TicketResult.Success
                    ? UpdateQuantityResponseData.CreateForSuccess(this, item, newQuantity)
                    : UpdateQuantityResponseData.CreateForError(this, item, newQuantity, MapUpdateQuantityError(response.TicketResult));
            });
        }

        /// <summary>
        /// Sets the quantity of the view item; a quantity under 0 is taken as 0.
        /// </summary>
        private BasketProcessorResponse ChangeQuantity(ViewItem item, ref int newQuantity)
        {
            ParameterCheck.CheckNotNull(item, nameof(item));
            var quantity = Math.Max(0, newQuantity);
            newQuantity = quantity;

            var response = Process(item.MainItem, "UpdateQuantity", () => _basketProcessor.UpdateQuantity(item, quantity));
            if (response.TicketResult == TicketResult.Success)
            {
                UpdateAgeRequired(_basketData.Ticket.Items);
                UpdateShoppingList(quantity > item.Quantity, item, true);
            }

            return response;
        }

        private static UpdateQuantityErrorCode MapUpdateQuantityError(TicketResult ticketResult)
        {
            switch (ticketResult)
            {
                case TicketResult.TicketNotFound:
                    return UpdateQuantityErrorCode.BasketNotFound;
                case TicketResult.ItemNotFound:
                    return UpdateQuantityErrorCode.ItemNotFound;
                case TicketResult.ItemOverdue:
                    return UpdateQuantityErrorCode.ItemOverdue;
                case TicketResult.InvalidQuantity:
                    return UpdateQuantityErrorCode.InvalidQuantity;
                case TicketResult.InsufficientItemCapacity:
                    return UpdateQuantityErrorCode.InsufficientItemCapacity;
                case TicketResult.MultiplicationNotAllowed:
                    return UpdateQuantityErrorCode.MultiplicationNotAllowed;
                case TicketResult.ServiceUnavailable:
                    return UpdateQuantityErrorCode.ServiceUnavailable;
                case TicketResult.Cancelled:
                    return UpdateQuantityErrorCode.BasketCancelled;
                default:
                    return UpdateQuantityErrorCode.Other;
            }
        }

        void IBasketUpdateQuantityHelper.RaiseQuantityUpdated(QuantityUpdatedEventArgs eventArgs) => QuantityUpdated?.Invoke(this, eventArgs);

        void IBasketUpdateQuantityHelper.RaiseUpdateQuantityFailed(UpdateQuantityFailedEventArgs eventArgs) => UpdateQuantityFailed?.Invoke(this, eventArgs);

        #endregion

        #region Cancel

        public void Cancel(CancelBasketBarcode barcode)
        {
            CancelBasket(barcode, new CancelResponseHandlerSync(this));
        }

        public Task<CancelResponseData> CancelAsync(CancelBasketBarcode barcode)
        {
            return Task.Run(() =>
            {
                var handler = new CancelResponseHandlerAsync();
                CancelBasket(barcode, handler);
                return handler.ResponseData;
            });
        }

        private void CancelBasket(CancelBasketBarcode barcode, CancelResponseHandler handler)
        {
            ParameterCheck.CheckNotNull(barcode, nameof(barcode));
            CheckBasketStarted("Cancel");

            bool canceled;
            try
            {
                canceled = _cancelBasket.Cancel(_basketData.BasketId);
            }
            catch (Exception e)
            {
                LogService.Instance.Error($"{GetType().Name}.Cancel exception", e);
                canceled = false;
            }

            if (canceled)
            {
                _basketState = BasketState.Cancelled;
                handler.HandleSuccess();
            }
            else
            {
                handler.HandleError();
            }
        }

        void IBasketCancelHelper.RaiseBasketCanceled(BasketCanceledEventArgs eventArgs) => Canceled?.Invoke(this, eventArgs);

        void IBasketCancelHelper.RaiseBasketCancelFailed(BasketCancelFailedEventArgs eventArgs) => CancelFailed?.Invoke(this, eventArgs);

        void IBasketContinueHelper.RaiseBasketContinued(BasketContinuedEventArgs eventArgs) => Continued?.Invoke(this, eventArgs);

        void IBasketContinueHelper.RaiseBasketContinueFailed(BasketContinueFailedEventArgs eventArgs) => ContinueFailed?.Invoke(this, eventArgs);

        #endregion

        #region Finish

        public void Finish(FinishBasketBarcode barcode, BasketFinishData basketFinishData = null)
        {
            ParameterCheck.CheckNotNull(barcode, nameof(barcode));
            Finish(barcode.PosNumber, barcode.FinishBasketType, basketFinishData, new FinishResponseHandlerSync(this));
        }

        public void Finish(int posNumber, BasketFinishData basketFinishData = null) => Finish(posNumber, 0, basketFinishData, new FinishResponseHandlerSync(this));

        public void Finish(BasketFinishData basketFinishData = null) => Finish(0, 0, basketFinishData, new FinishResponseHandlerSync(this));

        public void RetryFinish(FinishBasketBarcode barcode, BasketFinishData basketFinishData = null) => Finish(barcode, basketFinishData);

        public void RetryFinish(int posNumber, BasketFinishData basketFinishData = null) => Finish(posNumber, _lastFinishBasketType, basketFinishData, new FinishResponseHandlerSync(this));

        public void RetryFinish(BasketFinishData basketFinishData = null) => Finish(_lastPosNumber, _lastFinishBasketType, basketFinishData, new FinishResponseHandlerSync(this));

        public Task<BasketFinishResponseData> FinishAsync(FinishBasketBarcode barcode, BasketFinishData basketFinishData = null)
        {
            ParameterCheck.CheckNotNull(barcode, nameof(barcode));
            return FinishAsync(barcode.PosNumber, barcode.FinishBasketType, basketFinishData);
        }

        public Task<BasketFinishResponseData> FinishAsync(int posNumber, BasketFinishData basketFinishData = null) => FinishAsync(posNumber, 0, basketFinishData);

        public Task<BasketFinishResponseData> FinishAsync(BasketFinishData basketFinishData = null) => FinishAsync(0, 0, basketFinishData);

        public Task<BasketFinishResponseData> RetryFinishAsync(FinishBasketBarcode barcode, BasketFinishData basketFinishData = null) => FinishAsync(barcode, basketFinishData);

        public Task<BasketFinishResponseData> RetryFinishAsync(int posNumber, BasketFinishData basketFinishData = null) => FinishAsync(posNumber, _lastFinishBasketType, basketFinishData);

        public Task<BasketFinishResponseData> RetryFinishAsync(BasketFinishData basketFinishData = null) => FinishAsync(_lastPosNumber, _lastFinishBasketType, basketFinishData);

        private Task<BasketFinishResponseData> FinishAsync(int posNumber, int finishBasketType, BasketFinishData basketFinishData)
        {
            return Task.Run(() =>
            {
                var handler = new FinishResponseHandlerAsync(this);
                Finish(posNumber, finishBasketType, basketFinishData, handler);
                return handler.Result;
            });
        }

        public void ForceRescan(ForceRescanBarcode barcode)
        {
            ParameterCheck.CheckNotNull(barcode, nameof(barcode));
            if (_parameters.RescanParameters.PostponeForcedRescan)
            {
                _basketData.RescanRequired = true;
                _basketData.FullRescan = _parameters.RescanParameters.FullForcedRescan;
            }
            else
            {
                Finish(barcode.AsFinishBasketBarcode(), new BasketFinishData { RescanRequired = true, FullRescan = _parameters.RescanParameters.FullForcedRescan });
            }
        }

        /// <summary>
        /// Ends the trip at the checkout with the POS number and end-of-ticket type, and tells the
        /// handler the server's answer. A rescan that a hostess forced earlier goes with it.
        /// </summary>
        private void Finish(int posNumber, int finishBasketType, BasketFinishData basketFinishData, FinishResponseHandler handler)
        {
            CheckBasketStarted("Finish");
            _lastPosNumber = posNumber;
            _lastFinishBasketType = finishBasketType;

            basketFinishData = basketFinishData ?? new BasketFinishData();
            if (_basketData.RescanRequired)
            {
                basketFinishData.RescanRequired = true;
                basketFinishData.FullRescan = _basketData.FullRescan;
            }

            var shoppingTripEndProperties = FinishBasket.CreateShoppingTripEndProperties(posNumber, finishBasketType, _unknownItemsCount, _ageVerification.AgeVerified, basketFinishData);
            shoppingTripEndProperties.RemovedItemCount = _basketData.RemovedItemsCount;
            EndTrip(shoppingTripEndProperties, handler, true);
        }

        private void EndTrip(ShoppingTripEndPropertiesDTO shoppingTripEndProperties, FinishResponseHandler handler, bool mayHandleRescanMaybe)
        {
            BasketState oldBasketState = _basketState;
            EndOfTicketResultDTO response;
            TicketResult ticketResult;
            try
            {
                lock (_lock)
                {
                    _basketState = BasketState.Finishing;
                    response = _finishBasket.Finish(_basketData.BasketId, _basketData.BasketVersion, _basketData.Ticket.Data, shoppingTripEndProperties, _basketData.Ticket.TicketProcessor);
                }

                if (mayHandleRescanMaybe && _rescanMaybeHandler.TryHandleRescanMaybe(this, shoppingTripEndProperties, response))
                {
                    _basketState = oldBasketState;
                    return;
                }

                ticketResult = TicketResultEnum.Parse(response.TicketResult);
            }
            catch (Exception e)
            {
                LogService.Instance.Error($"{GetType().Name}.Finish exception", e);
                _basketState = oldBasketState;
                handler.Handle(BasketFinishErrorCode.CommunicationError, GetEventAdvertisements(SelfScanEvents.BasketFinishFailed));
                return;
            }

            handler.Handle(oldBasketState, response, ticketResult);
        }

        public void Skip(ShoppingTripEndPropertiesDTO shoppingTripEndProperties)
        {
            FinishBasket.UpdateTripEndProperties(shoppingTripEndProperties, rescanRequired: false, preventRescan: true);
            EndTrip(shoppingTripEndProperties, new FinishResponseHandlerSync(this), false);
        }

        public void Confirm(ShoppingTripEndPropertiesDTO shoppingTripEndProperties)
        {
            FinishBasket.UpdateTripEndProperties(shoppingTripEndProperties, rescanConfirmed: true);
            EndTrip(shoppingTripEndProperties, new FinishResponseHandlerSync(this), false);
        }

        [Obsolete("Obsolete since 29-01-2020, use IAppEngine.DigitalReceipts.GetAsync()")]
        public void RetrieveDigitalReceipt()
        {
            try
            {
                var receiptResult = _finishBasket.RetrieveDigitalReceipt(_basketData.CustomerId, _basketData.ReceiptId);
                if (receiptResult?.Result == true && receiptResult.Receipt != null)
                {
                    DigitalReceiptRetrieved?.Invoke(this, new DigitalReceiptRetrievedEventArgs(this, receiptResult.Receipt.ReceiptData));
                    return;
                }
            }
            catch (Exception e)
            {
                LogService.Instance.Error($"{GetType().Name}.RetrieveDigitalReceipt exception", e);
            }

            RetrieveDigitalReceiptFailed?.Invoke(this, new RetrieveDigitalReceiptFailedEventArgs(this));
        }

        public void ChangeBasketState(BasketState state)
        {
            _basketState = state;
        }

        void IBasketFinishHelper.RaiseFinished(BasketFinishedEventArgs eventArgs) => Finished?.Invoke(this, eventArgs);

        void IBasketFinishHelper.RaiseRescanRequired(BasketRescanRequiredEventArgs eventArgs) => RescanRequired?.Invoke(this, eventArgs);

        void IBasketFinishHelper.RaiseRescanMessage(BasketRescanMessageEventArgs eventArgs) => RescanMessage?.Invoke(this, eventArgs);

        void IBasketFinishHelper.RaiseFinishFailed(BasketFinishFailedEventArgs eventArgs) => FinishFailed?.Invoke(this, eventArgs);

        #endregion

        public IEnumerable<Advertisement> GetEventAdvertisements(SelfScanEvents selfscanEvent)
        {
            // The media provider gives none before it is initialized.
            return _basketProcessor.GetEventAdvertisements(selfscanEvent)?.ToList() ?? new List<Advertisement>();
        }

        /// <summary>
        /// Runs one ticket operation of a started basket; an operation that fails on its way to the
        /// server answers ServiceUnavailable.
        /// </summary>
        private BasketProcessorResponse Process(object subject, string operation, Func<BasketProcessorResponse> process)
        {
            ParameterCheck.CheckNotNull(subject, nameof(subject));
            CheckBasketStarted(operation);
            try
            {
                lock (_lock)
                {
                    return process();
                }
            }
            catch (Exception e)
            {
                LogService.Instance.Error($"{GetType().Name}.{operation} exception", e);
                return new BasketProcessorResponse(TicketResult.ServiceUnavailable);
            }
        }

        private void CheckBasketStarted(string operation)
        {
            if (_basketState != BasketState.Started)
            {
                throw new InvalidBasketOperationException(this, $"{nameof(Basket)}.{operation}");
            }
        }
    }
}
