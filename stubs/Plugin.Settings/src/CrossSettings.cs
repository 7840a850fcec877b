/*
 * Stand-in for the Settings plugin (Plugin.Settings.CrossSettings and Plugin.Settings.Abstractions.ISettings):
 * the app's key/value settings, kept in one file per settings file name in SettingsFolder (on
 * Android, the app's preferences). Clear removes all of them.
 */
using System;
using System.IO;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        void Clear(string fileName = null);
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        private static readonly Lazy<ISettings> _settings = new Lazy<ISettings>(() => new SettingsImplementation());

        public static ISettings Current => _settings.Value;

        /// <summary>
        /// The folder that holds the settings files: the app's base directory unless the host sets another.
        /// </summary>
        public static string SettingsFolder { get; set; } = AppContext.BaseDirectory;
    }

    public class SettingsImplementation : ISettings
    {
        public void Clear(string fileName = null)
        {
            var path = Path.Combine(CrossSettings.SettingsFolder, (fileName ?? "Settings") + ".json");
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }
    }
}
