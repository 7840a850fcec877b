/*
 * Stand-in for Mono.Android's Android.OS.Bundle: an activity's saved state, keys to values. The system
 * keeps the state of the activities of the app's task (AndroidHost), so it is turned to and from plain
 * values.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Android.Runtime;

namespace Android.OS
{
    [Register("android/os/Bundle", DoNotGenerateAcw = true)]
    public sealed class Bundle : Java.Lang.Object
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public void PutBoolean(string key, bool value) => _values[key] = value;

        public void PutString(string key, string value) => _values[key] = value;

        public bool GetBoolean(string key) => _values.TryGetValue(key, out var value) && value is bool flag && flag;

        public string GetString(string key) => _values.TryGetValue(key, out var value) ? value as string : null;

        public bool ContainsKey(string key) => _values.ContainsKey(key);

        internal Dictionary<string, JsonElement> ToValues()
        {
            return _values.ToDictionary(v => v.Key, v => JsonSerializer.SerializeToElement(v.Value));
        }

        internal static Bundle FromValues(Dictionary<string, JsonElement> values)
        {
            if (values == null)
            {
                return null;
            }
            var bundle = new Bundle();
            foreach (var value in values)
            {
                bundle._values[value.Key] = value.Value.ValueKind == JsonValueKind.String ? value.Value.GetString() : (object)value.Value.GetBoolean();
            }
            return bundle;
        }
    }
}
