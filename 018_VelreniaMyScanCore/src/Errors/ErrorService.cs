/*
 * Builds the full catalogue of error descriptions, one ErrorInfo for each failure code across six
 * operation contexts: add item, finish basket, activate coupon, deactivate coupon, remove item and
 * update quantity. Each entry pairs a context number, a number counting up from 0 within that
 * context, and the enum member's name as its text, so ErrorInfo.ErrorCode yields strings such as
 * "1.3" for BasketNotSent. LogErrorService can wrap this class and passes GetErrorInfo through its
 * log executor.
 */
using System.Collections.Generic;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.Baskets.Coupons;

namespace Velrenia.MyScan.Core.Errors
{
    /// <summary>
    /// Stellt Service bereit um Error-Infos zu bekommen.
    /// </summary>
    internal class ErrorService : IErrorService
    {
        /// <summary>
        /// Ruft die Error-Infos ab.
        /// </summary>
        /// <returns>Eine Instanz von IEnumerable<ErrorInfo>.</returns>
        public IList<ErrorInfo> GetErrorInfo()
        {
            // A new list is built on every call, so a caller that adds or removes entries changes
            // only its own copy.
            var errorInfos = new List<ErrorInfo>();

            // Context 0 is add-item; AddItemFailedEventArgs builds its ErrorInfo from context 0
            // and the enum's integer value, so the two agree only while each Number here equals
            // that member's integer value.
            errorInfos.Add(new ErrorInfo(0, 0, AddItemErrorCode.BasketNotFound.ToString()));
            errorInfos.Add(new ErrorInfo(0, 1, AddItemErrorCode.ItemNotFound.ToString()));
            errorInfos.Add(new ErrorInfo(0, 2, AddItemErrorCode.ItemOverdue.ToString()));
            errorInfos.Add(new ErrorInfo(0, 3, AddItemErrorCode.InvalidPackaging.ToString()));
            errorInfos.Add(new ErrorInfo(0, 4, AddItemErrorCode.InvalidQuantity.ToString()));
            errorInfos.Add(new ErrorInfo(0, 5, AddItemErrorCode.InsufficientItemCapacity.ToString()));
            errorInfos.Add(new ErrorInfo(0, 6, AddItemErrorCode.MultiplicationNotAllowed.ToString()));
            errorInfos.Add(new ErrorInfo(0, 7, AddItemErrorCode.NoItemBarcode.ToString()));
            errorInfos.Add(new ErrorInfo(0, 8, AddItemErrorCode.Other.ToString()));
            errorInfos.Add(new ErrorInfo(0, 9, AddItemErrorCode.ServiceUnavailable.ToString()));
            // Worked example: this entry's ErrorCode formats as "0.10" and its ErrorText is
            // "PackagingRequired", the code AddItemResponseData sets for packaging-required
            // responses.
            errorInfos.Add(new ErrorInfo(0, 10, AddItemErrorCode.PackagingRequired.ToString()));
            errorInfos.Add(new ErrorInfo(0, 11, AddItemErrorCode.ScanningNotAllowed.ToString()));
            errorInfos.Add(new ErrorInfo(0, 12, AddItemErrorCode.UniqueItemAlreadyAdded.ToString()));
            errorInfos.Add(new ErrorInfo(0, 13, AddItemErrorCode.UniqueGroupAlreadyAdded.ToString()));
            // BasketCancelled closes every context, so its Number differs per operation: 0.14
            // here, 1.4 for finishing, 5.8 for quantity updates.
            errorInfos.Add(new ErrorInfo(0, 14, AddItemErrorCode.BasketCancelled.ToString()));

            // Context 1 matches the context BasketFinishFailedEventArgs uses; Number restarts at 0
            // in each context, so only the Context.Number pair is unique.
            errorInfos.Add(new ErrorInfo(1, 0, BasketFinishErrorCode.BasketNotFound.ToString()));
            errorInfos.Add(new ErrorInfo(1, 1, BasketFinishErrorCode.Other.ToString()));
            errorInfos.Add(new ErrorInfo(1, 2, BasketFinishErrorCode.ServiceUnavailable.ToString()));
            errorInfos.Add(new ErrorInfo(1, 3, BasketFinishErrorCode.BasketNotSent.ToString()));
            errorInfos.Add(new ErrorInfo(1, 4, BasketFinishErrorCode.BasketCancelled.ToString()));

            // Context 2 holds coupon-activation errors, numbered 0 to 5.
            errorInfos.Add(new ErrorInfo(2, 0, ActivateCouponErrorCode.BasketNotFound.ToString()));
            errorInfos.Add(new ErrorInfo(2, 1, ActivateCouponErrorCode.CouponNotFound.ToString()));
            errorInfos.Add(new ErrorInfo(2, 2, ActivateCouponErrorCode.CouponAlreadyActive.ToString()));
            errorInfos.Add(new ErrorInfo(2, 3, ActivateCouponErrorCode.Other.ToString()));
            errorInfos.Add(new ErrorInfo(2, 4, ActivateCouponErrorCode.ServiceUnavailable.ToString()));
            errorInfos.Add(new ErrorInfo(2, 5, ActivateCouponErrorCode.BasketCancelled.ToString()));

            // Context 3 holds coupon-deactivation errors, numbered 0 to 6.
            errorInfos.Add(new ErrorInfo(3, 0, DeactivateCouponErrorCode.BasketNotFound.ToString()));
            errorInfos.Add(new ErrorInfo(3, 1, DeactivateCouponErrorCode.CouponNotFound.ToString()));
            errorInfos.Add(new ErrorInfo(3, 2, DeactivateCouponErrorCode.CouponNotActive.ToString()));
            errorInfos.Add(new ErrorInfo(3, 3, DeactivateCouponErrorCode.Other.ToString()));
            errorInfos.Add(new ErrorInfo(3, 4, DeactivateCouponErrorCode.DeactivationNotAllowed.ToString()));
            errorInfos.Add(new ErrorInfo(3, 5, DeactivateCouponErrorCode.ServiceUnavailable.ToString()));
            errorInfos.Add(new ErrorInfo(3, 6, DeactivateCouponErrorCode.BasketCancelled.ToString()));

            // Context 4 holds item-removal errors, numbered 0 to 6.
            errorInfos.Add(new ErrorInfo(4, 0, RemoveItemErrorCode.BasketNotFound.ToString()));
            errorInfos.Add(new ErrorInfo(4, 1, RemoveItemErrorCode.ItemNotFound.ToString()));
            errorInfos.Add(new ErrorInfo(4, 2, RemoveItemErrorCode.NoItemBarcode.ToString()));
            errorInfos.Add(new ErrorInfo(4, 3, RemoveItemErrorCode.Other.ToString()));
            errorInfos.Add(new ErrorInfo(4, 4, RemoveItemErrorCode.RemovalNotAllowed.ToString()));
            errorInfos.Add(new ErrorInfo(4, 5, RemoveItemErrorCode.ServiceUnavailable.ToString()));
            errorInfos.Add(new ErrorInfo(4, 6, RemoveItemErrorCode.BasketCancelled.ToString()));

            // Context 5 holds quantity-update errors, numbered 0 to 8.
            errorInfos.Add(new ErrorInfo(5, 0, UpdateQuantityErrorCode.BasketNotFound.ToString()));
            errorInfos.Add(new ErrorInfo(5, 1, UpdateQuantityErrorCode.ItemNotFound.ToString()));
            errorInfos.Add(new ErrorInfo(5, 2, UpdateQuantityErrorCode.ItemOverdue.ToString()));
            errorInfos.Add(new ErrorInfo(5, 3, UpdateQuantityErrorCode.InvalidQuantity.ToString()));
            errorInfos.Add(new ErrorInfo(5, 4, UpdateQuantityErrorCode.InsufficientItemCapacity.ToString()));
            errorInfos.Add(new ErrorInfo(5, 5, UpdateQuantityErrorCode.MultiplicationNotAllowed.ToString()));
            errorInfos.Add(new ErrorInfo(5, 6, UpdateQuantityErrorCode.Other.ToString()));
            errorInfos.Add(new ErrorInfo(5, 7, UpdateQuantityErrorCode.ServiceUnavailable.ToString()));
            errorInfos.Add(new ErrorInfo(5, 8, UpdateQuantityErrorCode.BasketCancelled.ToString()));

            // Entries stay in insertion order, by context and then by number, 49 in total.
            return errorInfos;
        }
    }
}
