/*
 * Holds a shared-preferences key string as a static read-only field.
 */
namespace Velrenia.MyScan.Mobile.Utils
{
    public static class MobileSharedPreferencesKeysConstants
    {
        public static readonly string IsGeolocationActive = "IsGeolocationActive";
    }
}
