using System;

using Velrenia.MyScan.Core.Baskets.View;
using Velrenia.MyScan.Core.Errors;

namespace Velrenia.MyScan.Core.Baskets
{
    /// <summary>
    /// Event arguments of the UpdateQuantityFailed event.
    /// </summary>
    public sealed class UpdateQuantityFailedEventArgs : BasketEventArgs
    {
        /// <summary>
        /// The item whose quantity could not get updated.
        /// </summary>
        public ViewItem Item { get; }

        /// <summary>
        /// The error code.
        /// </summary>
        public UpdateQuantityErrorCode ErrorCode { get; }

        /// <summary>
        /// The desired quantity for the item.
        /// </summary>
        public int NewQuantity { get; }

        /// <summary>
        /// Error information form the operation.
        /// </summary>
        public ErrorInfo ErrorInfo => new ErrorInfo(5, (int)ErrorCode, ErrorCode.ToString());

        internal UpdateQuantityFailedEventArgs(IBasket basket, ViewItem item, int newQuantity, UpdateQuantityErrorCode errorCode) : base(basket)
        {
            Item = item ?? throw new ArgumentNullException(nameof(item));
            NewQuantity = newQuantity;
            ErrorCode = errorCode;
        }
    }
}
