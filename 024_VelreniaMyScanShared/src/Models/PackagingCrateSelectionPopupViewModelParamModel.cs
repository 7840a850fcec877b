/*
 * Immutable parameter for a crate selection popup. It combines a packaging flow type, the core
 * packaging event arguments and an optional bottle count.
 */
using Velrenia.MyScan.Core.Baskets;

namespace Velrenia.MyScan.Shared.Models
{
    public class PackagingCrateSelectionPopupViewModelParamModel
    {
        public PackagingCrateSelectionPopupViewModelParamModel(PackagingTypeFlow packagingTypeFlow,
                                                               PackagingRequiredEventArgs packagingRequiredEventArgs,
                                                               int? numberOfBottles = null)
        {
            PackagingTypeFlow = packagingTypeFlow;
            PackagingRequiredEventArgs = packagingRequiredEventArgs;
            NumberOfBottles = numberOfBottles;
        }
        public PackagingTypeFlow PackagingTypeFlow { get; }

        public PackagingRequiredEventArgs PackagingRequiredEventArgs { get; }

        public int? NumberOfBottles { get; }
    }
}
