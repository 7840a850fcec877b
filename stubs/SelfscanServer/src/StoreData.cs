/*
 * Part of the stand-in for the store's self-scan server: finds the data files that ship with it,
 * one folder per store under Data/Stores.
 */
using System.IO;
using System.Linq;

namespace SelfscanServer
{
    public sealed class StoreData
    {
        private readonly string _root;

        public StoreData(string root)
        {
            _root = root;
        }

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

        private static bool IsPlainName(string value)
        {
            return !string.IsNullOrEmpty(value) && value.All(char.IsLetterOrDigit);
        }
    }
}
