using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Velrenia.MyScan.Core.Barcodes;
using Velrenia.MyScan.Core.Baskets.AgeVerification;
using Velrenia.MyScan.Core.Baskets.Coupons;
using Velrenia.MyScan.Core.Baskets.Data;
using Velrenia.MyScan.Core.Baskets.ShoppingLists;
using Velrenia.MyScan.Core.Baskets.View;

namespace Velrenia.MyScan.Core.Baskets
{
    public interface IBasket
    {
        /// <summary>
        /// Age verification required data
        /// </summary>
        IBasketAgeVerification AgeVerification { get; }

        /// <summary>
        /// Provides access to the basket data.
        /// </summary>
        IBasketData BasketData { get; }

        BasketState BasketState { get; }
        IBasketCoupons Coupons { get; }
        /// <summary>
        /// Contains the current active shopping list and allows customer to check-off items as they are added to the basket.
        /// </summary>
        IShoppingList ShoppingList { get; }

        /// <summary>
        /// Creates a compressed view of the basket. Compressed, means that
        /// items with same barcode, description, and price per item are
        /// combined into one row the view, even if their packaging type
        /// or quantity differs.
        /// </summary>
        /// <param name="options">Optional options</param>
        /// <returns>A compressed IBasketView</returns>
        IBasketView CreateCompressedView(CompressedBasketViewOptions options = null);

        /// <summary>
        /// Creates an uncompressed view of the basket. Uncompressed, means
        /// that items with same barcode will still be viewed on separated
        /// rows, peer given packaging type and quantity.
        /// </summary>
        /// <param name="options">Optional uncompressed views options</param>
        /// <returns>An uncompressed IBasketView</returns>
        IBasketView CreateUncompressedView(UncompressedBasketViewOptions options = null);

        /// <summary>
        /// Add an item to basket.
        /// </summary>
        /// <param name="barcode">The barcode for the item that should be added.</param>
        /// <remarks>Obsolete since 15-10-2017, use AddAsync(...)
        /// <para>
        /// Returns:
        /// AddItemErrorCode.Other if barcode is null like barcode parse error,
        /// AddItemErrorCode.ItemNotFound if items was not found in the store,
        /// AddItemErrorCode.BasketNotFound if basket was not found in
        /// the service,
        /// AddItemErrorCode.ServiceUnavailable if service is not available,
        /// AddItemErrorCode.ItemOverdue if barcode is expired,
        /// AddItemErrorCode.Other for anything else.
        /// </para></remarks>
        void Add(ItemBarcode barcode);

        /// <summary>
        /// Add an item to basket.
        /// </summary>
        /// <param name="barcode">The barcode for the item that should be added.</param>
        /// <seealso cref="ItemAdded"/>
        /// <seealso cref="AddItemFailed"/>
        /// <returns>Returns AddItemResponseData</returns>
        Task<AddItemResponseData> AddAsync(ItemBarcode barcode);

        /// <summary>
        /// Request to add an unknown item to the basket. Result is valid for items that
        /// has it's 'SearchEnabled'-flag enabled.
        /// </summary>
        /// <param name="barcode">The unknown item barcode</param>
        /// <remarks>Obsolete since 15-10-2017, use AddUnknownAsync(...)
        /// <para>
        /// Returns:
        /// AddItemErrorCode.Other if barcode is null like barcode parse error,
        /// AddItemErrorCode.NoItemBarcode the item is not searchable,
        /// AddItemErrorCode.BasketNotFound if basket was not found in
        /// the service,
        /// AddItemErrorCode.ServiceUnavailable if service is not available,
        /// AddItemErrorCode.Other for anything else.
        /// </para></remarks>
        void AddUnknown(ItemBarcode barcode);

        /// <summary>
        /// Request to add an unknown item to the basket. Result is valid for items that
        /// has it's 'SearchEnabled'-flag enabled.
        /// </summary>
        /// <param name="barcode">The unknown item barcode</param>
        /// <seealso cref="ItemAdded"/>
        /// <seealso cref="AddItemFailed"/>
        /// <returns>Returns AddItemResponseData</returns>
        Task<AddItemResponseData> AddUnknownAsync(ItemBarcode barcode);

        /// <summary>
        /// Add an item to basket.
        /// </summary>
        /// <param name="barcode">The barcode for the item that should be added.</param>
        /// <param name="quantity">The quantity.</param>
        /// <remarks>Obsolete since 15-10-2017, use AddAsync(...)
        /// <para>
        /// Returns:
        /// AddItemErrorCode.Other if barcode is null like barcode parse error,
        /// AddItemErrorCode.ItemNotFound if items was not found in the store,
        /// AddItemErrorCode.BasketNotFound if basket was not found in
        /// the service,
        /// AddItemErrorCode.ServiceUnavailable if service is not available,
        /// AddItemErrorCode.ItemOverdue if barcode is expired,
        /// AddItemErrorCode.Other for anything else.
        /// </para></remarks>
        void Add(ItemBarcode barcode, int quantity);

        /// <summary>
        /// Add an item to basket.
        /// </summary>
        /// <param name="barcode">The barcode for the item that should be added.</param>
        /// <param name="quantity">The quantity.</param>
        /// <seealso cref="ItemAdded"/>
        /// <seealso cref="AddItemFailed"/>
        /// <returns>Returns AddItemResponseData</returns>
        Task<AddItemResponseData> AddAsync(ItemBarcode barcode, int quantity);

        /// <summary>
        /// Request to add an unknown item to the basket. Result is valid for items that
        /// has it's 'SearchEnabled'-flag enabled.
        /// </summary>
        /// <param name="barcode">The unknown item barcode</param>
        /// <param name="quantity">The quantity.</param>
        /// <remarks>Obsolete since 15-10-2017, use AddUnknownAsync(...)
        /// <para>
        /// Returns:
        /// AddItemErrorCode.Other if barcode is null like barcode parse error,
        /// AddItemErrorCode.NoItemBarcode the item is not searchable,
        /// AddItemErrorCode.BasketNotFound if basket was not found in
        /// the service,
        /// AddItemErrorCode.ServiceUnavailable if service is not available,
        /// AddItemErrorCode.Other for anything else.
        /// </para></remarks>
        void AddUnknown(ItemBarcode barcode, int quantity);

        /// <summary>
        /// Request to add an unknown item to the basket. Result is valid for items that
        /// has it's 'SearchEnabled'-flag enabled.
        /// </summary>
        /// <param name="barcode">The unknown item barcode</param>
        /// <param name="quantity">The quantity.</param>
        /// <seealso cref="ItemAdded"/>
        /// <seealso cref="AddItemFailed"/>
        /// <returns>Returns AddItemResponseData</returns>
        Task<AddItemResponseData> AddUnknownAsync(ItemBarcode barcode, int quantity);

        /// <summary>
        /// Add an item to the basket.
        /// </summary>
        /// <param name="barcode">The barcode for the item that should be added.</param>
        /// <param name="packaging">The packaging type.</param>
        /// <remarks>Obsolete since 15-10-2017, use AddAsync(...)
        /// <para>
        /// Returns:
        /// AddItemErrorCode.Other if barcode is null like barcode parse error,
        /// AddItemErrorCode.ItemNotFound if items was not found in the store,
        /// AddItemErrorCode.BasketNotFound if basket was not found in
        /// the service,
        /// AddItemErrorCode.ServiceUnavailable if service is not available,
        /// AddItemErrorCode.ItemOverdue if barcode is expired,
        /// AddItemErrorCode.Other for anything else.
        /// </para></remarks>
        void Add(ItemBarcode barcode, Packaging packaging);

        /// <summary>
        /// Add an item to the basket.
        /// </summary>
        /// <param name="barcode">The barcode for the item that should be added.</param>
        /// <param name="packaging">The packaging type.</param>
        /// <seealso cref="ItemAdded"/>
        /// <seealso cref="AddItemFailed"/>
        /// <returns>Returns AddItemResponseData</returns>
        Task<AddItemResponseData> AddAsync(ItemBarcode barcode, Packaging packaging);

        /// <summary>
        /// Add an item to the basket.
        /// </summary>
        /// <param name="barcode">The barcode for the item that should be added.</param>
        /// <param name="packaging">The packaging type.</param>
        /// <param name="quantity">The quantity.</param>
        /// <remarks>Obsolete since 15-10-2017, use AddAsync(...)
        /// <para>
        /// Returns:
        /// AddItemErrorCode.Other if barcode is null like barcode parse error,
        /// AddItemErrorCode.ItemNotFound if items was not found in the store,
        /// AddItemErrorCode.BasketNotFound if basket was not found in
        /// the service,
        /// AddItemErrorCode.ServiceUnavailable if service is not available,
        /// AddItemErrorCode.ItemOverdue if barcode is expired,
        /// AddItemErrorCode.Other for anything else.
        /// </para></remarks>
        void Add(ItemBarcode barcode, Packaging packaging, int quantity);

        /// <summary>
        /// Add an item to the basket.
        /// </summary>
        /// <param name="barcode">The barcode for the item that should be added.</param>
        /// <param name="packaging">The packaging type.</param>
        /// <param name="quantity">The quantity.</param>
        /// <returns>Returns AddItemResponseData</returns>
        Task<AddItemResponseData> AddAsync(ItemBarcode barcode, Packaging packaging, int quantity);

        /// <summary>
        /// Item added to basket
        /// </summary>
        event EventHandler<ItemAddedEventArgs> ItemAdded;

        /// <summary>
        /// Fail to add item to basket.
        /// </summary>
        event EventHandler<AddItemFailedEventArgs> AddItemFailed;

        /// <summary>
        /// Packaging barcode required.
        /// </summary>
        event EventHandler<PackagingRequiredEventArgs> PackagingRequired;

        /// <summary>
        /// Remove an item from basket.
        /// </summary>
        /// <param name="item">The view item that should be removed.</param>
        /// <remarks>Obsolete since 15-10-2017, use RemoveAsync(...)
        /// <para>
        /// Returns:
        /// RemoveItemErrorCode.Other if barcode is null like barcode parse error,
        /// RemoveItemErrorCode.ItemNotFound if items was not found in the basket,
        /// RemoveItemErrorCode.BasketNotFound if basket was not found in
        /// the service,
        /// RemoveItemErrorCode.ServiceUnavailable if service is not available,
        /// RemoveItemErrorCode.Other for anything else.
        /// </para></remarks>
        void Remove(ViewItem item);

        /// <summary>
        /// Remove an item from basket.
        /// </summary>
        /// <param name="barcode">The barcode for the item that should be removed.</param>
        /// <remarks>Obsolete since 15-10-2017, use RemoveAsync(...)
        /// <para>
        /// Returns:
        /// RemoveItemErrorCode.Other if barcode is null like barcode parse error,
        /// RemoveItemErrorCode.ItemNotFound if items was not found in the basket,
        /// RemoveItemErrorCode.BasketNotFound if basket was not found in
        /// the service,
        /// RemoveItemErrorCode.ServiceUnavailable if service is not available,
        /// RemoveItemErrorCode.Other for anything else.
        /// </para></remarks>
        void Remove(ItemBarcode barcode);

        /// <summary>
        /// Item removed from basket.
        /// </summary>
        event EventHandler<ItemRemovedEventArgs> ItemRemoved;

        /// <summary>
        /// Fail to remove item from basket.
        /// </summary>
        event EventHandler<RemoveItemFailedEventArgs> RemoveItemFailed;

        /// <summary>
        /// Remove an item from basket.
        /// </summary>
        /// <param name="item">The view item that should be removed.</param>
        /// <seealso cref="ItemRemoved"/>
        /// <seealso cref="RemoveItemFailed"/>
        /// <returns>Returns RemoveItemResponseData</returns>
        Task<RemoveItemResponseData> RemoveAsync(ViewItem item);

        /// <summary>
        /// Remove an item from basket.
        /// </summary>
        /// <param name="barcode">The barcode for the item that should be removed.</param>
        /// <seealso cref="ItemRemoved"/>
        /// <seealso cref="RemoveItemFailed"/>
        /// <returns>Returns RemoveItemResponseData</returns>
        Task<RemoveItemResponseData> RemoveAsync(ItemBarcode barcode);

        /// <summary>
        /// View item quantity updated
        /// </summary>
        event EventHandler<QuantityUpdatedEventArgs> QuantityUpdated;

        /// <summary>
        /// Fail to update the quantity of a view item
        /// </summary>
        event EventHandler<UpdateQuantityFailedEventArgs> UpdateQuantityFailed;

        /// <summary>
        /// Decrement the quantity of item with 1.
        /// </summary>
        /// <param name="item">The ViewItem</param>
        /// <remarks>Obsolete since 15-10-2017, use DecrementQuantityAsync(...)
        /// <para>
        /// Returns:
        /// UpdateQuantityErrorCode.Other if barcode is null like barcode parse error,
        /// UpdateQuantityErrorCode.ItemNotFound if items was not found in the basket,
        /// UpdateQuantityErrorCode.BasketNotFound if basket was not found in
        /// the service,
        /// UpdateQuantityErrorCode.ServiceUnavailable if service is not available,
        /// UpdateQuantityErrorCode.Other for anything else.
        /// </para></remarks>
        void DecrementQuantity(ViewItem item);

        /// <summary>
        /// Decrement the quantity of item with 1.
        /// </summary>
        /// <param name="item">The ViewItem</param>
        /// <seealso cref="QuantityUpdated"/>
        /// <seealso cref="UpdateQuantityFailed"/>
        /// <returns>Returns UpdateQuantityResponseData</returns>
        Task<UpdateQuantityResponseData> DecrementQuantityAsync(ViewItem item);

        /// <summary>
        /// Increment the quantity of item with 1.
        /// </summary>
        /// <param name="item">The ViewItem</param>
        /// <remarks>Obsolete since 15-10-2017, use IncrementQuantityAsync(...)
        /// <para>
        /// Returns:
        /// UpdateQuantityErrorCode.Other if barcode is null like barcode parse error,
        /// UpdateQuantityErrorCode.ItemNotFound if items was not found in the basket,
        /// UpdateQuantityErrorCode.BasketNotFound if basket was not found in
        /// the service,
        /// UpdateQuantityErrorCode.ServiceUnavailable if service is not available,
        /// UpdateQuantityErrorCode.Other for anything else.
        /// </para></remarks>
        void IncrementQuantity(ViewItem item);

        /// <summary>
        /// Increment the quantity of item with 1.
        /// </summary>
        /// <param name="item">The ViewItem</param>
        /// <seealso cref="QuantityUpdated"/>
        /// <seealso cref="UpdateQuantityFailed"/>
        /// <returns>Returns UpdateQuantityResponseData</returns>
        Task<UpdateQuantityResponseData> IncrementQuantityAsync(ViewItem item);

        /// <summary>
        /// Update the quantity of an item.
        /// </summary>
        /// <param name="item">The ViewItem to update.</param>
        /// <param name="newQuantity">The new quantity.</param>
        /// <remarks>Obsolete since 15-10-2017, use UpdateQuantityAsync(...)
        /// If new quantity &lt; 0, quantity = 0
        /// <para>
        /// Returns:
        /// UpdateQuantityErrorCode.Other if barcode is null like barcode parse error,
        /// UpdateQuantityErrorCode.ItemNotFound if items was not found in the basket,
        /// UpdateQuantityErrorCode.BasketNotFound if basket was not found in
        /// the service,
        /// UpdateQuantityErrorCode.ServiceUnavailable if service is not available,
        /// UpdateQuantityErrorCode.InvalidQuantity if quantity is invalid,
        /// UpdateQuantityErrorCode.Other for anything else.
        /// </para></remarks>
        void UpdateQuantity(ViewItem item, int newQuantity);

        /// <summary>
        /// Update the quantity of an item.
        /// </summary>
        /// <param name="item">The ViewItem to update.</param>
        /// <param name="newQuantity">The new quantity.</param>
        /// <remarks>If new quantity or sum of new quantity and current item quantity &lt; 0, quantity = 0</remarks>
        /// <seealso cref="QuantityUpdated"/>
        /// <seealso cref="UpdateQuantityFailed"/>
        /// <returns>Returns UpdateQuantityResponseData</returns>
        Task<UpdateQuantityResponseData> UpdateQuantityAsync(ViewItem item, int newQuantity);

        /// <summary>
        /// Start basket.
        /// </summary>
        /// <remarks>Obsolete since 15-10-2017, use Start(BasketStartData)
        /// <para>
        /// Returns:
        /// BasketStartErrorCode.ReceivedInvalidResponse if the POS service returns a message the client is not able to handle,
        /// BasketStartErrorCode.ServerNotAvailable if service is not available,
        /// BasketStartErrorCode.AgeVerificationFailed if scanned age verification barcode is not valid,
        /// BasketStartErrorCode.StartNotAllowed if start is not allowed for PosNumber or for basket state,
        /// BasketStartErrorCode.Other for anything else.
        /// </para></remarks>
        void Start(BasketStartData startData);

        /// <summary>
        /// Basket started
        /// </summary>
        event EventHandler<BasketStartedEventArgs> Started;

        /// <summary>
        /// Fail to start basket.
        /// </summary>
        event EventHandler<BasketStartFailedEventArgs> StartFailed;

        /// <summary>
        /// Continue basket.
        /// </summary>
        /// <remarks>Obsolete since 15-10-2017, use ContinueAsync(BasketContinueData)
        /// <para>
        /// Returns:
        /// BasketContinueErrorCode.ReceivedInvalidResponse if the POS service returns a message the client is not able to handle,
        /// BasketStartErrorCode.ServerNotAvailable if service is not available,
        /// BasketStartErrorCode.AgeVerificationFailed if scanned age verification barcode is not valid,
        /// BasketStartErrorCode.StartNotAllowed if start is not allowed for PosNumber or for basket state,
        /// BasketStartErrorCode.Other for anything else.
        /// </para></remarks>
        void Continue(BasketContinueData continueData);

        /// <summary>
        /// Continue basket.
        /// </summary>
        /// <param name="continueData">Continue data.</param>
        /// <seealso cref="Continued"/>
        /// <seealso cref="ContinueFailed"/>
        /// <returns>Returns BasketContinueResponseData</returns>
        Task<BasketContinueResponseData> ContinueAsync(BasketContinueData continueData);

        /// <summary>
        /// Basket continued
        /// </summary>
        event EventHandler<BasketContinuedEventArgs> Continued;

        /// <summary>
        /// Fail to continue basket.
        /// </summary>
        event EventHandler<BasketContinueFailedEventArgs> ContinueFailed;

        /// <summary>
        /// Cancel the ongoing basket.
        /// </summary>
        /// <param name="barcode">The basket cancel barcode.</param>
        ///<remarks>Obsolete since 15-10-2017, use CancelAsync(...)
        /// <para>
        /// Returns:
        /// CancelErrorCode.Other if barcode is null like barcode parse error,
        /// CancelErrorCode.BasketNotFound if basket was not found in the service,
        /// CancelErrorCode.BasketPaid if basket has already been paid,
        /// CancelErrorCode.ServiceNotAvailable if service is not available,
        /// CancelErrorCode.Other for anything else.
        /// </para></remarks>
        void Cancel(CancelBasketBarcode barcode);

        /// <summary>
        /// Cancel the ongoing basket.
        /// </summary>
        /// <param name="barcode">The basket cancel barcode.</param>
        /// <returns>Returns WillBeCancelledAfterTransaction</returns>
        /// <seealso cref="Canceled"/>
        /// <seealso cref="CancelFailed"/>
        Task<CancelResponseData> CancelAsync(CancelBasketBarcode barcode);

        /// <summary>
        /// Basket canceled or will be canceled after transaction is done.
        /// </summary>
        event EventHandler<BasketCanceledEventArgs> Canceled;

        /// <summary>
        /// Fail to cancel basket.
        /// </summary>
        event EventHandler<BasketCancelFailedEventArgs> CancelFailed;

        /// <summary>
        /// Finish the started basket.
        /// </summary>
        /// <param name="barcode">The basket finish barcode.</param>
        /// <param name="basketFinishData">Email, sms address for digital receipt.</param>
        /// <remarks>Obsolete since 15-10-2017, use FinishAsync(...)
        /// <para>
        /// Returns:
        /// BasketFinishErrorCode.Other if barcode is null like barcode parse error,
        /// BasketFinishErrorCode.BasketNotFound if basket was not found in the service,
        /// BasketFinishErrorCode.ServiceUnavailable if service is not available,
        /// BasketFinishErrorCode.BasketNotSent if basket was not successfully sent,
        /// BasketFinishErrorCode.Other for anything else.
        /// </para></remarks>
        void Finish(FinishBasketBarcode barcode, BasketFinishData basketFinishData = null);

        /// <summary>
        /// Finish the started basket.
        /// </summary>
        /// <param name="barcode">The basket finish barcode.</param>
        /// <param name="basketFinishData">Email, sms address for digital receipt.</param>
        /// <returns>Returns basket finished response (contains StoreNumber which can be used as barcode forthe manual digital receipt)</returns>
        /// <seealso cref="Finished"/>
        /// <seealso cref="FinishFailed"/>
        Task<BasketFinishResponseData> FinishAsync(FinishBasketBarcode barcode, BasketFinishData basketFinishData = null);

        /// <summary>
        /// Retry finish the started basket after FinishFailed event.
        /// Send the same data to the AppEngine as was sent at last FinishAsync() call,
        /// to optimize the retries of Finish.
        /// <para>In a disconnected scenario Finish could be called with slightly different barcode and data
        /// for each retry, but all data must be persisted to disk.</para>
        /// </summary>
        /// <param name="barcode">The basket finish barcode.</param>
        /// <param name="basketFinishData">Email, sms address for digital receipt.</param>
        /// <returns>Returns basket finished response (contains StoreNumber which can be used as barcode forthe manual digital receipt)</returns>
        /// <exception cref="AppEngineException">If the RetryFinish could not be started or were called unexpected for AppEngine.</exception>
        /// <seealso cref="Finished"/>
        /// <seealso cref="FinishFailed"/>
        Task<BasketFinishResponseData> RetryFinishAsync(FinishBasketBarcode barcode, BasketFinishData basketFinishData = null);

        /// <summary>
        /// Retry finish the started basket after FinishFailed event.
        /// <para>In a disconnected scenario Finish could be called with slightly different barcode and data
        /// for each retry, but all data must be persisted to disk.</para>
        /// </summary>
        /// <param name="posNumber">The POS number for the basket to finish in range 1-9999.</param>
        /// <param name="basketFinishData">Email, sms address for digital receipt.</param>
        /// <returns>Returns basket finished response (contains StoreNumber which can be used as barcode forthe manual digital receipt)</returns>
        /// <exception cref="AppEngineException">If the RetryFinish could not be started or were called unexpected for AppEngine.</exception>
        /// <seealso cref="Finished"/>
        /// <seealso cref="FinishFailed"/>
        Task<BasketFinishResponseData> RetryFinishAsync(int posNumber, BasketFinishData basketFinishData = null);

        /// <summary>
        /// Retry finish the started basket after FinishFailed event.
        /// <para>In a disconnected scenario Finish could be called with slightly different barcode and data
        /// for each retry, but all data must be persisted to disk.</para>
        /// </summary>
        /// <param name="basketFinishData">Email, sms address for digital receipt.</param>
        /// <returns>Returns basket finished response (contains StoreNumber which can be used as barcode forthe manual digital receipt)</returns>
        /// <exception cref="AppEngineException">If the RetryFinish could not be started or were called unexpected for AppEngine.</exception>
        /// <seealso cref="Finished"/>
        /// <seealso cref="FinishFailed"/>
        Task<BasketFinishResponseData> RetryFinishAsync(BasketFinishData basketFinishData = null);

        /// <summary>
        /// Finish the started basket.
        /// </summary>
        /// <param name="posNumber">The POS number for the basket to finish in range 1-9999.</param>
        /// <param name="basketFinishData">Email, sms address for digital receipt.</param>
        /// <remarks>Obsolete since 15-10-2017, use FinishAsync(...)
        /// <para>
        /// Returns:
        /// BasketFinishErrorCode.Other if barcode is null like barcode parse error,
        /// BasketFinishErrorCode.BasketNotFound if basket was not found in the service,
        /// BasketFinishErrorCode.ServiceUnavailable if service is not available,
        /// BasketFinishErrorCode.BasketNotSent if basket was not successfully sent,
        /// BasketFinishErrorCode.Other for anything else.
        /// </para></remarks>
        void Finish(int posNumber, BasketFinishData basketFinishData = null);

        /// <summary>
        /// Finish the started basket.
        /// </summary>
        /// <param name="posNumber">The POS number for the basket to finish in range 1-9999.</param>
        /// <param name="basketFinishData">Email, sms address for digital receipt.</param>
        /// <returns>Returns basket finished response (contains StoreNumber which can be used as barcode forthe manual digital receipt)</returns>
        /// <seealso cref="Finished"/>
        /// <seealso cref="FinishFailed"/>
        Task<BasketFinishResponseData> FinishAsync(int posNumber, BasketFinishData basketFinishData = null);

        /// <summary>
        /// Finish the started basket.
        /// </summary>
        /// <param name="basketFinishData">Email, sms address for digital receipt.</param>
        /// <remarks>Obsolete since 15-10-2017, use FinishAsync(...)
        /// <para>
        /// Returns:
        /// BasketFinishErrorCode.Other if barcode is null like barcode parse error,
        /// BasketFinishErrorCode.BasketNotFound if basket was not found in the service,
        /// BasketFinishErrorCode.ServiceUnavailable if service is not available,
        /// BasketFinishErrorCode.BasketNotSent if basket was not successfully sent,
        /// BasketFinishErrorCode.Other for anything else.
        /// </para></remarks>
        void Finish(BasketFinishData basketFinishData = null);

        /// <summary>
        /// Finish the started basket.
        /// </summary>
        /// <param name="basketFinishData">Email, sms address for digital receipt.</param>
        /// <returns>Returns basket finished response (contains StoreNumber which can be used as barcode forthe manual digital receipt)</returns>
        /// <seealso cref="Finished"/>
        /// <seealso cref="FinishFailed"/>
        Task<BasketFinishResponseData> FinishAsync(BasketFinishData basketFinishData = null);

        /// <summary>
        /// Retry finish the started basket after FinishFailed event.
        /// <para>In a disconnected scenario Finish could be called with slightly different barcode and data
        /// for each retry, but all data must be persisted to disk.</para>
        /// </summary>
        /// <param name="barcode">The basket finish barcode. Value is currently redundant for retry.</param>
        /// <param name="basketFinishData">Email, sms address for digital receipt.</param>
        /// <remarks>Obsolete since 29-01-2020, use RetryFinishAsync(FinishBasketBarcode barcode, BasketFinishData basketFinishData = null)
        /// <para>
        /// Returns:
        /// BasketFinishErrorCode.Other if barcode is null like barcode parse error,
        /// BasketFinishErrorCode.BasketNotFound if basket was not found in the service,
        /// BasketFinishErrorCode.ServiceUnavailable if service is not available,
        /// BasketFinishErrorCode.BasketNotSent if basket was not successfully sent,
        /// BasketFinishErrorCode.Other for anything else.
        /// </para></remarks>
        void RetryFinish(FinishBasketBarcode barcode, BasketFinishData basketFinishData = null);

        /// <summary>
        /// Retry finish the started basket after FinishFailed event.
        /// <para>In a disconnected scenario Finish could be called with slightly different barcode and data
        /// for each retry, but all data must be persisted to disk.</para>
        /// </summary>
        /// <param name="posNumber">The POS number for the basket to finish in range 1-9999.</param>
        /// <param name="basketFinishData">Email, sms address for digital receipt.</param>
        /// <remarks>Obsolete since 29-01-2020, use RetryFinishAsync(int posNumber, BasketFinishData basketFinishData = null)
        /// <para>
        /// Returns:
        /// BasketFinishErrorCode.Other if barcode is null like barcode parse error,
        /// BasketFinishErrorCode.BasketNotFound if basket was not found in the service,
        /// BasketFinishErrorCode.ServiceUnavailable if service is not available,
        /// BasketFinishErrorCode.BasketNotSent if basket was not successfully sent,
        /// BasketFinishErrorCode.Other for anything else.
        /// </para></remarks>
        void RetryFinish(int posNumber, BasketFinishData basketFinishData = null);

        /// <summary>
        /// Retry finish the started basket after FinishFailed event.
        /// <para>In a disconnected scenario Finish could be called with slightly different barcode and data
        /// for each retry, but all data must be persisted to disk.</para>
        /// </summary>
        /// <param name="basketFinishData">Email, sms address for digital receipt.</param>
        /// <remarks>Obsolete since 29-01-2020, use RetryFinishAsync(BasketFinishData basketFinishData = null)
        /// <para>
        /// Returns:
        /// BasketFinishErrorCode.Other if barcode is null like barcode parse error,
        /// BasketFinishErrorCode.BasketNotFound if basket was not found in the service,
        /// BasketFinishErrorCode.ServiceUnavailable if service is not available,
        /// BasketFinishErrorCode.BasketNotSent if basket was not successfully sent,
        /// BasketFinishErrorCode.Other for anything else.
        /// </para></remarks>
        void RetryFinish(BasketFinishData basketFinishData = null);
        /// <summary>
        /// Basket finished.
        /// </summary>
        event EventHandler<BasketFinishedEventArgs> Finished;

        /// <summary>
        /// Fail to finish basket.
        /// </summary>
        event EventHandler<BasketFinishFailedEventArgs> FinishFailed;

        /// <summary>
        /// A new rescan message was received from POS.
        /// </summary>
        event EventHandler<BasketRescanMessageEventArgs> RescanMessage;

        /// <summary>
        /// Rescan is required after basket start as continue.
        /// </summary>
        event EventHandler<BasketRescanRequiredEventArgs> RescanRequired;

        /// <summary>
        /// Reset the started basket.
        /// </summary>
        void Reset();

        /// <summary>
        /// Basket reseted.
        /// </summary>
        event EventHandler<BasketResetedEventArgs> Reseted;

        /// <summary>
        /// Fail to reset basket.
        /// </summary>
        event EventHandler<BasketResetFailedEventArgs> ResetFailed;

        /// <summary>
        /// Retrieve digital receipt.
        /// </summary>
        [Obsolete("Obsolete since 29-01-2020, use IAppEngine.DigitalReceipts.GetAsync()")]
        void RetrieveDigitalReceipt();

        /// <summary>
        /// Received the digital receipts for basket.
        /// </summary>
        event EventHandler<DigitalReceiptRetrievedEventArgs> DigitalReceiptRetrieved;

        /// <summary>
        /// Fail to retrieve digital receipt.
        /// </summary>
        event EventHandler<RetrieveDigitalReceiptFailedEventArgs> RetrieveDigitalReceiptFailed;

        /// <summary>
        /// Send forceRescan to POS.
        /// </summary>
        /// <param name="barcode">The ForceRescan barcode.</param>
        void ForceRescan(ForceRescanBarcode barcode);

        /// <summary>
        /// Basket need to be finished. Call Finish or Reset.
        /// </summary>
        event EventHandler<BasketFinishRequiredEventArgs> FinishRequired;

        /// <summary>
        /// Dictionary with attributes/custom/vendor data sent from backend on started, continued, added, removed and updated quantity events.
        /// Dictionary key and value are string.
        /// </summary>
        IReadOnlyDictionary<string, string> Attributes { get; }
    }
}
