using System;

using Velrenia.MyScan.Core.Baskets.View;

namespace Velrenia.MyScan.Core.Baskets
{
    /// <summary>
    /// The data from an update quantity response.
    /// </summary>
    public sealed class UpdateQuantityResponseData
    {
        internal static UpdateQuantityResponseData CreateForError(IBasket basket, ViewItem item, int newQuantity, UpdateQuantityErrorCode errorCode)
        {
            return new UpdateQuantityResponseData(basket, item, newQuantity, false, errorCode);
        }

        internal static UpdateQuantityResponseData CreateForSuccess(IBasket basket, ViewItem item, int newQuantity)
        {
            return new UpdateQuantityResponseData(basket, item, newQuantity, true, null);
        }

        private UpdateQuantityResponseData(IBasket basket, ViewItem item, int newQuantity, bool success, UpdateQuantityErrorCode? errorCode)
        {
            Basket = basket ?? throw new ArgumentNullException(nameof(basket));
            ErrorCode = errorCode;
            Item = item ?? throw new ArgumentNullException(nameof(item));
            NewQuantity = newQuantity;
            Success = success;
        }

        /// <summary>
        /// The updated basket instance.
        /// </summary>
        public IBasket Basket { get; }

        /// <summary>
        /// The error code in case the update quantity operation failed.
        /// </summary>
        public UpdateQuantityErrorCode? ErrorCode { get; }

        /// <summary>
        /// The item that received a new quantity.
        /// </summary>
        public ViewItem Item { get; }

        /// <summary>
        /// The new quantity for the item.
        /// </summary>
        public int NewQuantity { get; }

        /// <summary>
        /// True if the update quantity operation was successful; false otherwise.
        /// </summary>
        public bool Success { get; }
    }
}
