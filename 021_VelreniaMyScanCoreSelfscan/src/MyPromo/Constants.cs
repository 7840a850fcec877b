/*
 * Keys and messages for media providers: three lower-case keys, a combination-message prefix, and
 * error texts for a provider that is uninitialized or failed. The class is named Constants, like
 * the classes in BarcodeParsing and HostessMessages, so code that imports several of these
 * namespaces must qualify it.
 */
namespace Velrenia.MyScan.Core.Selfscan.MyPromo
{
    /// <summary>
    ///     Constants for Media Providers
    /// </summary>
    public static class Constants
    {
        public const string CombinationId = "combinationid";

        public const string ReferenceId = "referenceid";

        public const string DiscountType = "discounttype";

        /// <summary>
        ///     Combination message prefix
        /// </summary>
        public const string CombinationMessagePrefix = "COMBINATIONMESSAGE";

        public const string AdvertisementMessageServiceNotInitialized = "The advertisements could not be retrieved because the Media Provider is not initialized";

        public const string MediaProviderCouldNotBeInitializedMessage = "The Media Provider could not be initialized";

        public const string MediaProviderServiceNotInitializedMessage = "The Media Provider service is not intialized";

        public const string CouldNotGetAdvertisementsAndCouponsMessage = "Could not get the advertisements and the coupons";
    }
}
