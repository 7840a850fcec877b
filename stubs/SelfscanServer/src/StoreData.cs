/*
 * Part of the stand-in for the store's self-scan server: finds and reads the data files that ship
 * with it, one folder per store under Data/Stores and the files that all stores share in Data.
 */
using System;
using System.IO;
using System.Linq;
using Velrenia.Serialization;
using Velrenia.Serialization.Json;

namespace SelfscanServer
{
    public sealed class StoreData
    {
        private static readonly ISerializer _serializer = new JsonSerializer();

        private readonly string _root;

        public StoreData(string root)
        {
            _root = root;
        }

        /// <summary>
        /// Gets the folder of the media files that advertisements and coupons name.
        /// </summary>
        public string MediaFolder => Path.Combine(_root, "Media");

        /// <summary>
        /// Gets the path of a store's data file, or null where the store or the file does not exist.
        /// </summary>
        public string GetStoreFile(string storeNumber, string name, string extension)
        {
            if (!IsPlainName(storeNumber) || !IsPlainName(name))
            {
                return null;
            }

            var path = Path.Combine(_root, "Stores", storeNumber, name + extension);
            return File.Exists(path) ? path : null;
        }

        /// <summary>
        /// Gets the path of a data file that all stores share, or null where it does not exist.
        /// </summary>
        public string GetFile(string name, string extension)
        {
            var path = Path.Combine(_root, name + extension);
            return IsPlainName(name) && File.Exists(path) ? path : null;
        }

        /// <summary>
        /// Reads a JSON data file; null where there is no file.
        /// </summary>
        public T Read<T>(string path) where T : class
        {
            if (path == null)
            {
                return null;
            }

            using (var stream = File.OpenRead(path))
            {
                return _serializer.Deserialize<T>(stream);
            }
        }

        /// <summary>
        /// Gets whether a text in a language (its code) serves the asked language: the asked one starts with
        /// the code, ignoring case, so "de" serves "DE" and "de_AT".
        /// </summary>
        public static bool IsInLanguage(string code, string language)
        {
            return (language ?? "").StartsWith(code, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Gets whether a store has data.
        /// </summary>
        public bool IsStore(string storeNumber)
        {
            return IsPlainName(storeNumber) && Directory.Exists(Path.Combine(_root, "Stores", storeNumber));
        }

        private static bool IsPlainName(string value)
        {
            return !string.IsNullOrEmpty(value) && value.All(char.IsLetterOrDigit);
        }
    }
}
