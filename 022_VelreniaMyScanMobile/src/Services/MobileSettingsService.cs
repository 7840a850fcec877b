/*
 * Stores and retrieves a single customer ID, keeping it in shared preferences and falling back to
 * secure storage when preferences hold nothing. LoadCustomerId reads preferences first. If the
 * value is found only in secure storage, it copies it into preferences so later reads take the
 * first path. Clear writes null to preferences and removes the secure-storage entry. Every storage
 * call is wrapped so that exceptions are logged through LogService and swallowed, leaving callers
 * with null or false instead of a throw.
 */
using System;
using System.Threading.Tasks;
using Velrenia.MyScan.Core.Logging;
using Velrenia.MyScan.Shared.Services;
using Xamarin.Essentials;
using Velrenia.MyScan.Shared;

namespace Velrenia.MyScan.Mobile.Services
{
    public class MobileSettingsService : ISettingsService
    {
        /// <summary>
        /// The same key name is used in both shared preferences and secure storage.
        /// </summary>
        private const string _customerIdKey = "CustomerId";
        private readonly ISharedPreferencesService _sharedPreferencesService;

        public MobileSettingsService(ISharedPreferencesService sharedPreferencesService)
        {
            _sharedPreferencesService = sharedPreferencesService;
        }

        /// <summary>
        /// Delete stored record(s).
        /// </summary>
        public void Clear()
        {
            // Both stores must be emptied: clearing only preferences would let LoadCustomerId
            // restore the ID from secure storage.
            SaveCustomerId(null);

            try
            {
                SecureStorage.Remove(_customerIdKey);
            }
            catch (Exception e)
            {
                LogException("Clear", $"Error removing key {_customerIdKey} from secure storage:", e);
            }
        }

        /// <summary>
        /// Load the stored person Id.
        /// </summary>
        /// <returns></returns>
        public bool LoadCustomerId(out string customerId)
        {
            customerId = null;

            try
            {
                customerId = _sharedPreferencesService.Get<string>(_customerIdKey, null);
            }
            catch (Exception e)
            {
                LogException("LoadCustomerId", $"Error reading key {_customerIdKey} from storage:", e);
            }

            // An empty string counts as missing, so an empty preference also triggers the
            // secure-storage fallback and the copy back into preferences.
            if (string.IsNullOrEmpty(customerId))
            {
                if (LoadCustomerIdFromSecureStorage(out customerId))
                {
                    SaveCustomerId(customerId);
                }
            }

            return (string.IsNullOrEmpty(customerId) == false);
        }

        /// <summary>
        /// Load the stored person ID (secure storage)
        /// </summary>
        /// <returns></returns>
        private bool LoadCustomerIdFromSecureStorage(out string customerId)
        {
            customerId = null;

            try
            {
                // Blocks on the async read; a fault surfaces as an exception here and is logged,
                // leaving customerId null so the method returns false.
                customerId = SecureStorage.GetAsync(_customerIdKey).Result;
            }
            catch (Exception e)
            {
                LogException("LoadCustomerId", $"Error reading key {_customerIdKey} from secure storage:", e);
            }

            return (string.IsNullOrEmpty(customerId) == false);
        }

        /// <summary>
        /// Save a person ID to local storage.
        /// </summary>
        /// <param name="customerId"></param>
        public void SaveCustomerId(string customerId)
        {
            try
            {
                // Wait rethrows a faulted task's exception, so the catch below logs it instead of
                // letting it escape to the caller.
                var task = SaveCustomerIdAsync(customerId);
                task.Wait();
            }
            catch (Exception e)
            {
                LogException("SaveCustomerId", $"Error writing key {_customerIdKey} to storage:", e);
            }
        }

        /// <summary>
        /// Async save a person ID to local storage.
        /// </summary>
        /// <param name="customerId"></param>
        public Task SaveCustomerIdAsync(string customerId)
        {
            try
            {
                _sharedPreferencesService.Put(_customerIdKey, customerId);
            }
            catch (Exception e)
            {
                LogException("SaveCustomerIdAsync", $"Error writing key {_customerIdKey} to storage:", e);
            }

            return Task.CompletedTask;
        }

        private void LogException(string methodName, string message, Exception ex)
        {
            // Produces messages such as "MobileSettingsService:Clear Error removing key CustomerId
            // from secure storage:" with the exception passed alongside.
            LogService.Instance.Error(GetType().Name + ":" + methodName + " " + message, ex);
        }
    }
}
