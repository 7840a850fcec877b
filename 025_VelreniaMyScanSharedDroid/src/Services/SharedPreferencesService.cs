/*
 * Reads and writes bool and string values in one private Android preferences file, named by a
 * constant, and can wipe that file. Each call reopens the file from the application context, so
 * the logger is the only state held. Other value types are not stored: Get returns default(T) and
 * Put returns false. Failures are logged and turned into default(T) or false rather than thrown.
 */
using Android.App;
using Android.Content;
using Velrenia.Logging;
using Velrenia.MyScan.Shared.Services;
using System;

namespace Velrenia.MyScan.Shared.Droid.Services
{
    public class SharedPreferencesService : ISharedPreferencesService
    {
        /// <summary>
        /// Every method uses this one file name, so all keys share a single namespace.
        /// </summary>
        private const string MyScanPreferences = "MyScanPreferences";
        private readonly ILogService _logService;

        public SharedPreferencesService(ILogService logService)
        {
            _logService = logService;
        }

        /// <inheritdoc cref="ISharedPreferencesService"/>
        public T Get<T>(string key, T defaultValue)
        {
            try
            {
                var context = Application.Context;
                // Private mode limits the file to this app.
                var preferences = context.GetSharedPreferences(MyScanPreferences, FileCreationMode.Private);

                // Type.GetTypeCode maps T to a TypeCode, so bool? maps to Object and falls to the
                // default case.
                switch (Type.GetTypeCode(typeof(T)))
                {
                    // BOOL
                    case TypeCode.Boolean:
                        {
                            // The Convert calls only satisfy the compiler, since T is already bool
                            // here. If the key holds a value of another type, Android throws and
                            // the catch returns false rather than defaultValue.
                            var value = preferences.GetBoolean(key, (bool)Convert.ChangeType(defaultValue, TypeCode.Boolean));
                            _logService.LogWriter($"SharedPreferencesService - GET with key: {key}, value: {value}", LogLevel.Info);
                            return (T)Convert.ChangeType(value, TypeCode.Boolean);
                        }

                    // STRING
                    case TypeCode.String:
                        {
                            // A key stored as another type throws ClassCastException, which the
                            // catch below turns into default(T).
                            var value = preferences.GetString(key, defaultValue as string);
                            _logService.LogWriter($"SharedPreferencesService - GET with key: {key}, value: {value}", LogLevel.Info);
                            return (T)Convert.ChangeType(value, TypeCode.String);
                        }

                    default:
                        {
                            _logService.LogWriter($"SharedPreferencesService - GET with unmatched type: {typeof(T)}, key: {key}", LogLevel.Info);
                            // Unsupported types ignore defaultValue: Get<int>("count", 5) returns
                            // 0.
                            return default(T);
                        }
                }
            }
            catch (Exception ex)
            {
                _logService.LogWriter($"SharedPreferencesService - Exception occured on GET for type: {typeof(T)}, key: {key}\nException: {ex}", LogLevel.Error);
                return default(T);
            }
        }

        /// <inheritdoc cref="ISharedPreferencesService"/>
        /// <param name="value">The value added in the shared preferences file.</param>
        public bool Put<T>(string key, T value)
        {
            try
            {
                _logService.LogWriter($"SharedPreferencesService - PUT with key: {key}, value: {value}", LogLevel.Info);
                var context = Application.Context;
                var preferences = context.GetSharedPreferences(MyScanPreferences, FileCreationMode.Private);
                // The editor is created before the type check; for an unsupported type it is
                // dropped with nothing written.
                var editor = preferences.Edit();

                switch (Type.GetTypeCode(typeof(T)))
                {
                    // BOOL
                    case TypeCode.Boolean:
                        {
                            editor.PutBoolean(key, (bool)Convert.ChangeType(value, TypeCode.Boolean));
                            break;
                        }

                    // STRING
                    case TypeCode.String:
                        {
                            editor.PutString(key, (string)Convert.ChangeType(value, TypeCode.String));
                            break;
                        }
                    default:
                        {
                            return false;
                        }
                }

                // Commit writes synchronously and returns false if the write to storage fails.
                var response = editor.Commit();
                _logService.LogWriter($"SharedPreferencesService - PUT result: {response}", LogLevel.Info);
                return response;
            }
            catch (Exception ex)
            {
                _logService.LogWriter($"SharedPreferencesService - Exception occured on PUT for type: {typeof(T)}, key: {key}, value: {value}\nException: {ex}", LogLevel.Error);
                return false;
            }
        }

        /// <inheritdoc cref="ISharedPreferencesService"/>
        public bool Clear()
        {
            try
            {
                _logService.LogWriter($"SharedPreferencesService - Clear data", LogLevel.Info);
                var context = Application.Context;
                var preferences = context.GetSharedPreferences(MyScanPreferences, FileCreationMode.Private);
                var editor = preferences.Edit();
                // Removes every key in this preferences file and leaves other preference files
                // untouched.
                var response = editor.Clear().Commit();

                _logService.LogWriter($"SharedPreferencesService - Clear response: {response}", LogLevel.Info);
                return response;
            }
            catch (Exception ex)
            {
                _logService.LogWriter($"SharedPreferencesService - Exception occured on Clear.\nException: {ex}", LogLevel.Error);
                return false;
            }
        }
    }
}
