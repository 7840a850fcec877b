/*
 * Stand-in for Xamarin.Essentials' SecureStorage and FileSystem.AppDataDirectory: the secure entries
 * are a JSON object of key → value in the file "securestorage.json" in the app's data folder (on
 * Android, encrypted preferences). A key without an entry gives null; Remove deletes a key's entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class FileSystem
    {
        /// <summary>
        /// The app's data folder: the app's base directory unless the host sets another.
        /// </summary>
        public static string AppDataDirectory { get; set; } = AppContext.BaseDirectory;
    }

    public static class SecureStorage
    {
        private static string EntriesPath => Path.Combine(FileSystem.AppDataDirectory, "securestorage.json");

        public static async Task<string> GetAsync(string key)
        {
            var path = EntriesPath;
            if (!File.Exists(path))
            {
                return null;
            }

            var entries = JsonSerializer.Deserialize<Dictionary<string, string>>(await File.ReadAllTextAsync(path));
            return entries.TryGetValue(key, out var value) ? value : null;
        }

        public static bool Remove(string key)
        {
            var path = EntriesPath;
            if (!File.Exists(path))
            {
                return false;
            }

            var entries = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path));
            if (!entries.Remove(key))
            {
                return false;
            }

            File.WriteAllText(path, JsonSerializer.Serialize(entries));
            return true;
        }
    }
}
