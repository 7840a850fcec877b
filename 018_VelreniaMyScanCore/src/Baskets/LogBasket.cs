/*
 * Wraps another IBasket and passes every operation and event through it, running each call inside
 * a LogExecutor named after this object's runtime type. Public methods call the same method on the
 * wrapped basket inside _logExecutor.Execute, labelled with nameof of the wrapper method, and
 * return what Execute returns. Events go the other way: the constructor subscribes a private
 * handler to each event of the wrapped basket, and each handler re-raises the matching event of
 * this wrapper, again inside Execute. Properties are read straight from the wrapped basket without
 * the executor. Callers must subscribe to this wrapper, not the inner basket, for events to pass
 * through Execute.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Velrenia.MyScan.Core.Baskets.AgeVerification;
using Velrenia.MyScan.Core.Barcodes;
using Velrenia.MyScan.Core.Baskets.Coupons;
using Velrenia.MyScan.Core.Baskets.Data;
using Velrenia.MyScan.Core.Baskets.ShoppingLists;
using Velrenia.MyScan.Core.Logging;

namespace Velrenia.MyScan.Core.Baskets
{
    /// <summary>
    /// Decorator which will write status and error information to the log.
    /// </summary>
    internal class LogBasket : IBasket
    {
        /// <summary>
        /// The decorated basket, set once in the constructor and never null afterwards, because the
        /// constructor throws on null before assigning it.
        /// </summary>
        private readonly IBasket _basket;
        /// <summary>
        /// Built per instance from GetType().Name, so a subclass would pass its own type name here
        /// rather than LogBasket.
        /// </summary>
        private readonly LogExecutor _logExecutor;

        /// <summary>
        /// Only the inner basket's events are wired here; the wrapper's own events start with no
        /// subscribers, so the handlers below raise nothing until a caller subscribes to this
        /// wrapper.
        /// </summary>
        public LogBasket(IBasket basket)
        {
            // The null check comes before the subscriptions, so a null argument fails with
            // ArgumentNullException before any handler is attached.
            _basket = basket ?? throw new ArgumentNullException(nameof(basket));
            _logExecutor = new LogExecutor(GetType().Name);

            // Each subscription pairs an inner event with the handler that re-raises the same
            // event on this wrapper. Dropping a line would stop that event reaching the wrapper's
            // subscribers even though the inner basket still raises it. Through these handlers the
            // inner basket's events hold references to this instance.
            _basket.ItemAdded += HandleItemAdded;
            _basket.AddItemFailed += HandleAddItemFailed;
            _basket.PackagingRequired += HandlePackagingRequired;

            _basket.ItemRemoved += HandleItemRemoved;
            _basket.RemoveItemFailed += HandleRemoveItemFailed;

            _basket.QuantityUpdated += HandleQuantityUpdated;
            _basket.UpdateQuantityFailed += HandleUpdateQuantityFailed;

            _basket.Started += HandleStarted;
            _basket.StartFailed += HandleStartFailed;

            _basket.Finished += HandleFinished;
            _basket.FinishFailed += HandleFinishFailed;
            // The rescan and digital receipt events are wired with Finished and FinishFailed
            // because they belong to the finishing region below.
            _basket.RescanMessage += HandleRescanMessage;
            _basket.RescanRequired += HandleRescanRequired;
            _basket.DigitalReceiptRetrieved += HandleDigitalReceiptRetrieved;
            _basket.RetrieveDigitalReceiptFailed += HandleRetrieveDigitalReceiptFailed;

            _basket.ResetFailed += HandleResetFailed;
            // Reseted is wired to HandleResetSucceeded, so the label passed to Execute for this
            // event is "HandleResetSucceeded", not the event's name.
            _basket.Reseted += HandleResetSucceeded;

            _basket.Canceled += HandleCanceled;
            _basket.CancelFailed += HandleCancelFailed;

            // FinishRequired is the only event in its region; ForceRescan is the method grouped
            // with it.
            _basket.FinishRequired += HandleFinishRequired;

            _basket.Continued += HandleContinued;
            _basket.ContinueFailed += HandleContinueFailed;
        }

        #region IBasket
        #region Properties
        /// <summary>
        /// Properties bypass _logExecutor entirely. Each read returns the inner basket's value at
        /// that moment, so BasketState always reflects what the wrapped basket reports.
        /// </summary>
        public IBasketAgeVerification AgeVerification => _basket.AgeVerification;

        public IBasketData BasketData => _basket.BasketData;

        public BasketState BasketState => _basket.BasketState;

        public IBasketCoupons Coupons => _basket.Coupons;

        public IShoppingList ShoppingList => _basket.ShoppingList;

        /// <summary>
        /// The inner basket's dictionary is returned as is, with no copy made here.
        /// </summary>
        public IReadOnlyDictionary<string, string> Attributes => _basket.Attributes;
        #endregion

        #region Basket itself

        /// <summary>
        /// The optional options argument is forwarded unchanged, including null, so any defaulting
        /// happens in the wrapped basket.
        /// </summary>
        public View.IBasketView CreateCompressedView(View.CompressedBasketViewOptions options = null) => _logExecutor.Execute(nameof(CreateCompressedView), () => _basket.CreateCompressedView(options));

        public View.IBasketView CreateUncompressedView(View.UncompressedBasketViewOptions options = null) => _logExecutor.Execute(nameof(CreateUncompressedView), () => _basket.CreateUncompressedView(options));
        #endregion Basket itself

        #region Adding items

        public event EventHandler<ItemAddedEventArgs> ItemAdded;
        public event EventHandler<AddItemFailedEventArgs> AddItemFailed;
        public event EventHandler<PackagingRequiredEventArgs> PackagingRequired;

        /// <summary>
        /// Each method wraps the inner call in a lambda and hands it to Execute, which decides when
        /// it runs. The label is nameof of the wrapper method, so all four Add overloads use the
        /// same label "Add" and can't be told apart by label alone.
        /// </summary>
        public void Add(ItemBarcode barcode) => _logExecutor.Execute(nameof(Add), () => _basket.Add(barcode));
        /// <summary>
        /// The async forms return the result Execute produces from the inner Task. Every AddAsync
        /// overload shares the label "AddAsync".
        /// </summary>
        public Task<AddItemResponseData> AddAsync(ItemBarcode barcode) => _logExecutor.Execute(nameof(AddAsync), () => _basket.AddAsync(barcode));

        /// <summary>
        /// AddUnknown forwards to the inner AddUnknown, not to Add, so the wrapped basket still
        /// sees which of the two the caller chose.
        /// </summary>
        public void AddUnknown(ItemBarcode barcode) => _logExecutor.Execute(nameof(AddUnknown), () => _basket.AddUnknown(barcode));
        public Task<AddItemResponseData> AddUnknownAsync(ItemBarcode barcode) => _logExecutor.Execute(nameof(AddUnknownAsync), () => _basket.AddUnknownAsync(barcode));

        /// <summary>
        /// quantity is forwarded unchecked; zero or negative values are left to the wrapped basket
        /// to handle.
        /// </summary>
        public void Add(ItemBarcode barcode, int quantity) => _logExecutor.Execute(nameof(Add), () => _basket.Add(barcode, quantity));
        public Task<AddItemResponseData> AddAsync(ItemBarcode barcode, int quantity) => _logExecutor.Execute(nameof(AddAsync), () => _basket.AddAsync(barcode, quantity));

        public void AddUnknown(ItemBarcode barcode, int quantity) => _logExecutor.Execute(nameof(AddUnknown), () => _basket.AddUnknown(barcode, quantity));
        public Task<AddItemResponseData> AddUnknownAsync(ItemBarcode barcode, int quantity) => _logExecutor.Execute(nameof(AddUnknownAsync), () => _basket.AddUnknownAsync(barcode, quantity));

        /// <summary>
        /// The packaging value is forwarded as given, null included.
        /// </summary>
        public void Add(ItemBarcode barcode, Packaging packaging) => _logExecutor.Execute(nameof(Add), () => _basket.Add(barcode, packaging));
        public Task<AddItemResponseData> AddAsync(ItemBarcode barcode, Packaging packaging) => _logExecutor.Execute(nameof(AddAsync), () => _basket.AddAsync(barcode, packaging));

        public void Add(ItemBarcode barcode, Packaging packaging, int quantity) => _logExecutor.Execute(nameof(Add), () => _basket.Add(barcode, packaging, quantity));
        public Task<AddItemResponseData> AddAsync(ItemBarcode barcode, Packaging packaging, int quantity) => _logExecutor.Execute(nameof(AddAsync), () => _basket.AddAsync(barcode, packaging, quantity));

        /// <summary>
        /// Handlers pass the inner sender and args through untouched, so the wrapper's subscribers
        /// receive the wrapped basket as sender, not this wrapper. The null-conditional call does
        /// nothing when no one has subscribed.
        /// </summary>
        private void HandleItemAdded(object sender, ItemAddedEventArgs e) => _logExecutor.Execute(nameof(HandleItemAdded), () => ItemAdded?.Invoke(sender, e));

        /// <summary>
        /// The invoke runs inside Execute, so an exception thrown by a subscriber is raised within
        /// that Execute call.
        /// </summary>
        private void HandleAddItemFailed(object sender, AddItemFailedEventArgs e) => _logExecutor.Execute(nameof(HandleAddItemFailed), () => AddItemFailed?.Invoke(sender, e));

        private void HandlePackagingRequired(object sender, PackagingRequiredEventArgs e) => _logExecutor.Execute(nameof(HandlePackagingRequired), () => PackagingRequired?.Invoke(sender, e));
        #endregion Adding items

        #region Removing items

        public event EventHandler<ItemRemovedEventArgs> ItemRemoved;
        public event EventHandler<RemoveItemFailedEventArgs> RemoveItemFailed;

        /// <summary>
        /// The two Remove overloads, by view item and by barcode, share the label "Remove".
        /// </summary>
        public void Remove(View.ViewItem item) => _logExecutor.Execute(nameof(Remove), () => _basket.Remove(item));

        public void Remove(ItemBarcode barcode) => _logExecutor.Execute(nameof(Remove), () => _basket.Remove(barcode));

        /// <summary>
        /// Any ItemRemoved raised by the inner basket reaches the wrapper's subscribers only
        /// through this handler.
        /// </summary>
        private void HandleItemRemoved(object sender, ItemRemovedEventArgs e) => _logExecutor.Execute(nameof(HandleItemRemoved), () => ItemRemoved?.Invoke(sender, e));

        private void HandleRemoveItemFailed(object sender, RemoveItemFailedEventArgs e) => _logExecutor.Execute(nameof(HandleRemoveItemFailed), () => RemoveItemFailed?.Invoke(sender, e));

        /// <summary>
        /// RemoveAsync is declared after the handlers but is forwarded the same way. Both overloads
        /// share the label "RemoveAsync".
        /// </summary>
        public Task<RemoveItemResponseData> RemoveAsync(View.ViewItem item) => _logExecutor.Execute(nameof(RemoveAsync), () => _basket.RemoveAsync(item));

        public Task<RemoveItemResponseData> RemoveAsync(ItemBarcode barcode) => _logExecutor.Execute(nameof(RemoveAsync), () => _basket.RemoveAsync(barcode));
        #endregion Removing items

        #region Updating quantity

        public event EventHandler<QuantityUpdatedEventArgs> QuantityUpdated;
        public event EventHandler<UpdateQuantityFailedEventArgs> UpdateQuantityFailed;

        /// <summary>
        /// Decrement and increment pass only the item; the wrapper adds no step size, so the amount
        /// of change is up to the wrapped basket.
        /// </summary>
        public void DecrementQuantity(View.ViewItem item) => _logExecutor.Execute(nameof(DecrementQuantity), () => _basket.DecrementQuantity(item));
        public Task<UpdateQuantityResponseData> DecrementQuantityAsync(View.ViewItem item) => _logExecutor.Execute(nameof(DecrementQuantityAsync), () => _basket.DecrementQuantityAsync(item));

        public void IncrementQuantity(View.ViewItem item) => _logExecutor.Execute(nameof(IncrementQuantity), () => _basket.IncrementQuantity(item));
        public Task<UpdateQuantityResponseData> IncrementQuantityAsync(View.ViewItem item) => _logExecutor.Execute(nameof(IncrementQuantityAsync), () => _basket.IncrementQuantityAsync(item));

        /// <summary>
        /// newQuantity is forwarded as given. Any QuantityUpdated or UpdateQuantityFailed the inner
        /// basket raises then reaches subscribers through the handlers below.
        /// </summary>
        public void UpdateQuantity(View.ViewItem item, int newQuantity) => _logExecutor.Execute(nameof(UpdateQuantity), () => _basket.UpdateQuantity(item, newQuantity));
        public Task<UpdateQuantityResponseData> UpdateQuantityAsync(View.ViewItem item, int newQuantity) => _logExecutor.Execute(nameof(UpdateQuantityAsync), () => _basket.UpdateQuantityAsync(item, newQuantity));

        private void HandleQuantityUpdated(object sender, QuantityUpdatedEventArgs e) => _logExecutor.Execute(nameof(HandleQuantityUpdated), () => QuantityUpdated?.Invoke(sender, e));

        private void HandleUpdateQuantityFailed(object sender, UpdateQuantityFailedEventArgs e) => _logExecutor.Execute(nameof(HandleUpdateQuantityFailed), () => UpdateQuantityFailed?.Invoke(sender, e));
        #endregion Updating quantity

        #region Starting the basket

        public event EventHandler<BasketStartedEventArgs> Started;
        public event EventHandler<BasketStartFailedEventArgs> StartFailed;

        /// <summary>
        /// Start has only a void form in this wrapper; Started and StartFailed, re-raised below,
        /// are the events tied to it here.
        /// </summary>
        public void Start(BasketStartData startData) => _logExecutor.Execute(nameof(Start), () => _basket.Start(startData));

        private void HandleStarted(object sender, BasketStartedEventArgs e) => _logExecutor.Execute(nameof(HandleStarted), () => Started?.Invoke(sender, e));
        
        private void HandleStartFailed(object sender, BasketStartFailedEventArgs e) => _logExecutor.Execute(nameof(HandleStartFailed), () => StartFailed?.Invoke(sender, e));
        #endregion Starting the basket

        #region Continueing the basket

        /// <summary>
        /// ContinueAsync is forwarded like the other async methods and is labelled separately from
        /// the void Continue.
        /// </summary>
        public Task<BasketContinueResponseData> ContinueAsync(BasketContinueData continueData) => _logExecutor.Execute(nameof(ContinueAsync), () => _basket.ContinueAsync(continueData));    

        public event EventHandler<BasketContinuedEventArgs> Continued;
        public event EventHandler<BasketContinueFailedEventArgs> ContinueFailed;

        /// <summary>
        /// startData-style input is not checked here: continueData, null included, goes straight to
        /// the inner basket.
        /// </summary>
        public void Continue(BasketContinueData continueData) => _logExecutor.Execute(nameof(Continue), () => _basket.Continue(continueData));

        /// <summary>
        /// Continued and ContinueFailed are the last inner events the constructor subscribes, but
        /// order of wiring does not affect how they are re-raised.
        /// </summary>
        private void HandleContinued(object sender, BasketContinuedEventArgs e) => _logExecutor.Execute(nameof(HandleContinued), () => Continued?.Invoke(sender, e));

        private void HandleContinueFailed(object sender, BasketContinueFailedEventArgs e) => _logExecutor.Execute(nameof(HandleContinueFailed), () => ContinueFailed?.Invoke(sender, e));
        #endregion Continueing the basket
        #region Reseting basket

        public event EventHandler<BasketResetFailedEventArgs> ResetFailed;
        public event EventHandler<BasketResetedEventArgs> Reseted;

        /// <summary>
        /// Re-raises the inner Reseted event; the handler's name and the event's name differ, which
        /// matters when matching log labels.
        /// </summary>
        private void HandleResetSucceeded(object sender, BasketResetedEventArgs e) => _logExecutor.Execute(nameof(HandleResetSucceeded), () => Reseted?.Invoke(sender, e));

        private void HandleResetFailed(object sender, BasketResetFailedEventArgs e) => _logExecutor.Execute(nameof(HandleResetFailed), () => ResetFailed?.Invoke(sender, e));

        /// <summary>
        /// Reset has no async form here, so its outcome reaches callers only through Reseted or
        /// ResetFailed if the inner basket raises them.
        /// </summary>
        public void Reset() => _logExecutor.Execute(nameof(Reset), () => _basket.Reset());
        #endregion Reseting basket

        #region Finishing the basket

        public event EventHandler<BasketFinishedEventArgs> Finished;
        public event EventHandler<BasketFinishFailedEventArgs> FinishFailed;
        public event EventHandler<BasketRescanMessageEventArgs> RescanMessage;
        public event EventHandler<BasketRescanRequiredEventArgs> RescanRequired;
        public event EventHandler<DigitalReceiptRetrievedEventArgs> DigitalReceiptRetrieved;
        public event EventHandler<RetrieveDigitalReceiptFailedEventArgs> RetrieveDigitalReceiptFailed;

        /// <summary>
        /// The three RetryFinishAsync overloads share one label. basketFinishData defaults to null
        /// and is passed on as null, not replaced.
        /// </summary>
        public Task<BasketFinishResponseData> RetryFinishAsync(FinishBasketBarcode barcode, BasketFinishData basketFinishData = null) => _logExecutor.Execute(nameof(RetryFinishAsync), () => _basket.RetryFinishAsync(barcode, basketFinishData));
        public Task<BasketFinishResponseData> RetryFinishAsync(int posNumber, BasketFinishData basketFinishData = null) => _logExecutor.Execute(nameof(RetryFinishAsync), () => _basket.RetryFinishAsync(posNumber, basketFinishData));
        public Task<BasketFinishResponseData> RetryFinishAsync(BasketFinishData basketFinishData = null) => _logExecutor.Execute(nameof(RetryFinishAsync), () => _basket.RetryFinishAsync(basketFinishData));

        /// <summary>
        /// Finish comes in three forms, by FinishBasketBarcode, by POS number, or with neither.
        /// Each wrapper overload calls the same overload on the inner basket, so the choice is
        /// kept.
        /// </summary>
        public void Finish(FinishBasketBarcode barcode, BasketFinishData basketFinishData = null) => _logExecutor.Execute(nameof(Finish), () => _basket.Finish(barcode, basketFinishData));
        public Task<BasketFinishResponseData> FinishAsync(FinishBasketBarcode barcode, BasketFinishData basketFinishData = null) => _logExecutor.Execute(nameof(FinishAsync), () => _basket.FinishAsync(barcode, basketFinishData));

        public void Finish(int posNumber, BasketFinishData basketFinishData = null) => _logExecutor.Execute(nameof(Finish), () => _basket.Finish(posNumber, basketFinishData));
        public Task<BasketFinishResponseData> FinishAsync(int posNumber, BasketFinishData basketFinishData = null) => _logExecutor.Execute(nameof(FinishAsync), () => _basket.FinishAsync(posNumber, basketFinishData));

        public void Finish(BasketFinishData basketFinishData = null) => _logExecutor.Execute(nameof(Finish), () => _basket.Finish(basketFinishData));
        public Task<BasketFinishResponseData> FinishAsync(BasketFinishData basketFinishData = null) => _logExecutor.Execute(nameof(FinishAsync), () => _basket.FinishAsync(basketFinishData));

        /// <summary>
        /// The void RetryFinish overloads mirror RetryFinishAsync and all log under "RetryFinish".
        /// </summary>
        public void RetryFinish(FinishBasketBarcode barcode, BasketFinishData basketFinishData = null) => _logExecutor.Execute(nameof(RetryFinish), () => _basket.RetryFinish(barcode, basketFinishData));
        public void RetryFinish(int posNumber, BasketFinishData basketFinishData = null) => _logExecutor.Execute(nameof(RetryFinish), () => _basket.RetryFinish(posNumber, basketFinishData));
        public void RetryFinish(BasketFinishData  basketFinishData = null) => _logExecutor.Execute(nameof(RetryFinish), () => _basket.RetryFinish(basketFinishData));

        /// <summary>
        /// Finished and FinishFailed are re-raised with the inner sender, like every event here.
        /// </summary>
        private void HandleFinished(object sender, BasketFinishedEventArgs e) => _logExecutor.Execute(nameof(HandleFinished), () => Finished?.Invoke(sender, e));

        private void HandleFinishFailed(object sender, BasketFinishFailedEventArgs e) => _logExecutor.Execute(nameof(HandleFinishFailed), () => FinishFailed?.Invoke(sender, e));
        
        /// <summary>
        /// RescanMessage and RescanRequired are separate events, each with its own handler and
        /// label.
        /// </summary>
        private void HandleRescanMessage(object sender, BasketRescanMessageEventArgs e) => _logExecutor.Execute(nameof(HandleRescanMessage), () => RescanMessage?.Invoke(sender, e));

        private void HandleRescanRequired(object sender, BasketRescanRequiredEventArgs e) => _logExecutor.Execute(nameof(HandleRescanRequired), () => RescanRequired?.Invoke(sender, e));

        /// <summary>
        /// RetrieveDigitalReceipt takes no arguments and returns nothing. The receipt or the
        /// failure reaches callers through the two events re-raised below.
        /// </summary>
        public void RetrieveDigitalReceipt() => _logExecutor.Execute(nameof(RetrieveDigitalReceipt), () => _basket.RetrieveDigitalReceipt());

        private void HandleDigitalReceiptRetrieved(object sender, DigitalReceiptRetrievedEventArgs e) => _logExecutor.Execute(nameof(HandleDigitalReceiptRetrieved), () => DigitalReceiptRetrieved?.Invoke(sender, e));

        private void HandleRetrieveDigitalReceiptFailed(object sender, RetrieveDigitalReceiptFailedEventArgs e) => _logExecutor.Execute(nameof(HandleRetrieveDigitalReceiptFailed), () => RetrieveDigitalReceiptFailed?.Invoke(sender, e));
        #endregion Finishing the basket

        #region Finish required

        /// <summary>
        /// FinishRequired has no paired failure event in this wrapper.
        /// </summary>
        public event EventHandler<BasketFinishRequiredEventArgs> FinishRequired;

        /// <summary>
        /// The ForceRescanBarcode is forwarded unchecked; null handling is left to the wrapped
        /// basket.
        /// </summary>
        public void ForceRescan(ForceRescanBarcode barcode) => _logExecutor.Execute(nameof(ForceRescan), () => _basket.ForceRescan(barcode));

        private void HandleFinishRequired(object sender, BasketFinishRequiredEventArgs e) => _logExecutor.Execute(nameof(HandleFinishRequired), () => FinishRequired?.Invoke(sender, e));
        #endregion Finish required

        #region Canceling basket

        public event EventHandler<BasketCanceledEventArgs> Canceled;
        public event EventHandler<BasketCancelFailedEventArgs> CancelFailed;

        /// <summary>
        /// Cancel and CancelAsync both take a CancelBasketBarcode and use separate labels.
        /// </summary>
        public void Cancel(CancelBasketBarcode barcode) => _logExecutor.Execute(nameof(Cancel), () => _basket.Cancel(barcode));
        public Task<CancelResponseData> CancelAsync(CancelBasketBarcode barcode) => _logExecutor.Execute(nameof(CancelAsync), () => _basket.CancelAsync(barcode));

        /// <summary>
        /// Canceled is re-raised unchanged, so subscribers see the same args object the inner
        /// basket created.
        /// </summary>
        private void HandleCanceled(object sender, BasketCanceledEventArgs e) => _logExecutor.Execute(nameof(HandleCanceled), () => Canceled?.Invoke(sender, e));

        /// <summary>
        /// CancelFailed, like every failure event here, is only re-raised; this wrapper adds no
        /// handling beyond running the invoke inside Execute.
        /// </summary>
        private void HandleCancelFailed(object sender, BasketCancelFailedEventArgs e) => _logExecutor.Execute(nameof(HandleCancelFailed), () => CancelFailed?.Invoke(sender, e));
        #endregion Canceling basket
        #endregion IBasket
    }
}
