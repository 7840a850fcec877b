/*
 * Stand-in for Mono.Android's Android.Provider.Settings: the intent actions that open the system settings.
 */
namespace Android.Provider
{
    public sealed class Settings
    {
        public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";
    }
}
