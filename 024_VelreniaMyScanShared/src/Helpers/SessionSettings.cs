/*
 * Exposes a way to wipe every value stored in the CrossSettings.Current settings plugin.
 */
using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace Velrenia.MyScan.Shared.Helpers
{
    public static class SessionSettings
    {
        #region SESSION SETTINGS

        static readonly string SettingsDefault = string.Empty;
        static readonly int SettingsDefaultInt = -1;
        const string SelectedItemIdKey = "selected_item_id";

        static ISettings AppSettings => CrossSettings.Current;

        /// <summary>
        /// Clears the whole settings store, not just the keys declared in this class.
        /// </summary>
        public static void ClearSettings()
        {
            AppSettings.Clear();
        }

        #endregion
    }
}
