/*
 * Immutable parameter for a crate confirmation popup, pairing the core packaging event arguments
 * with a bottle count that may be null.
 */
using Velrenia.MyScan.Core.Baskets;

namespace Velrenia.MyScan.Shared.Models
{
    public class PackagingCrateConfirmationPopupViewModelParamModel
    {
        public PackagingCrateConfirmationPopupViewModelParamModel(PackagingRequiredEventArgs packagingRequiredEventArgs,
                                                                  int? numberOfBottles)
        {
            PackagingRequiredEventArgs = packagingRequiredEventArgs;
            NumberOfBottles = numberOfBottles;
        }

        public PackagingRequiredEventArgs PackagingRequiredEventArgs { get; }

        public int? NumberOfBottles { get; }
    }
}
