/*
 * Holds the key strings under which values are saved to and read from shared preferences. Each
 * field's value equals its own name.
 */
namespace Velrenia.MyScan.Shared.Utils
{
    public static class SharedPreferencesKeysConstants
    {
        public static readonly string ServerUri = "ServerUri";

        public static readonly string StoreId = "StoreId";

        public static readonly string BasketId = "BasketId";

        public static readonly string CustomerId = "CustomerId";

        public static readonly string LanguageCode = "LanguageCode";

        /// <summary>
        /// TermsAndConditionsScreenViewModel reads these two keys together: the accepted flag
        /// counts only while the app version has not changed from the stored one.
        /// </summary>
        public static readonly string TermsAndConditionsAccepted = "TermsAndConditionsAccepted";

        public static readonly string TermsAndConditionsAcceptedVersion = "TermsAndConditionsAcceptedVersion";

        public static readonly string Language = "Language";

        public static readonly string ShoppingBasketId = "ShoppingBasketId";

        public static readonly string PosRescanBarcode = "PosRescanBarcode";

        public static readonly string SelectedItemId = "SelectedItemId";
    }
}
