/*
 * An MvvmCross messenger message that reports how a packaging choice ended: whether to add the
 * item, and which barcode, flow type, packaging and item count apply.
 */
using Velrenia.MyScan.Core.Baskets.Data;
using Velrenia.MyScan.Core.Barcodes;
using Velrenia.MyScan.Shared.Models;
using MvvmCross.Plugin.Messenger;

namespace Velrenia.MyScan.Shared.Messages
{
    public class PackagingRequiredCompletedMessage : MvxMessage
    {
        public bool ShouldAddItem { get; }

        public ItemBarcode Barcode { get; }

        public PackagingTypeFlow FlowType { get; }

        public Packaging Packaging { get; }

        public int NumberOfItems { get; }

        /// <summary>
        /// hasSelectedOption becomes ShouldAddItem and numberOfBottles becomes NumberOfItems. If
        /// omitted, barcode and packaging stay null, the flow is SingleBottles and the count is
        /// zero.
        /// </summary>
        public PackagingRequiredCompletedMessage(object sender,
                                                    bool hasSelectedOption,
                                                    ItemBarcode barcode = null,
                                                    PackagingTypeFlow packagingTypeFlow = PackagingTypeFlow.SingleBottles,
                                                    Packaging packaging = null,
                                                    int numberOfBottles = 0) : base(sender)
        {
            ShouldAddItem = hasSelectedOption;
            Barcode = barcode;
            FlowType = packagingTypeFlow;
            Packaging = packaging;
            NumberOfItems = numberOfBottles;
        }
    }
}
