/*
 * Stand-in for Mono.Android's Android.Content.ISharedPreferences and its editor: a named set of key/value
 * settings, kept as Android keeps them, in <data folder>/shared_prefs/<name>.xml (a <map> of <string> and
 * <boolean> entries). An editor's changes are written by Commit.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Runtime;
using Android.App;

namespace Android.Content
{
    [Register("android/content/SharedPreferences", DoNotGenerateAcw = true)]
    public interface ISharedPreferences : IJavaObject
    {
        bool GetBoolean(string key, bool defValue);

        string GetString(string key, string defValue);

        ISharedPreferencesEditor Edit();
    }

    [Register("android/content/SharedPreferences$Editor", DoNotGenerateAcw = true)]
    public interface ISharedPreferencesEditor : IJavaObject
    {
        ISharedPreferencesEditor PutBoolean(string key, bool value);

        ISharedPreferencesEditor PutString(string key, string value);

        ISharedPreferencesEditor Clear();

        bool Commit();
    }

    internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        private static readonly object _lock = new object();
        private readonly string _path;

        private SharedPreferences(string path)
        {
            _path = path;
        }

        public static SharedPreferences Open(string name)
        {
            return new SharedPreferences(Path.Combine(AndroidHost.DataFolder, "shared_prefs", name + ".xml"));
        }

        public bool GetBoolean(string key, bool defValue)
        {
            return Read().TryGetValue(key, out var value) && value is bool flag ? flag : defValue;
        }

        public string GetString(string key, string defValue)
        {
            return Read().TryGetValue(key, out var value) && value is string text ? text : defValue;
        }

        public ISharedPreferencesEditor Edit()
        {
            return new Editor(this);
        }

        private Dictionary<string, object> Read()
        {
            lock (_lock)
            {
                if (!File.Exists(_path))
                {
                    return new Dictionary<string, object>();
                }
                return XDocument.Load(_path).Root.Elements().ToDictionary(e => (string)e.Attribute("name"),
                    e => e.Name.LocalName == "boolean" ? (object)(bool)e.Attribute("value") : e.Value);
            }
        }

        private void Write(Dictionary<string, object> values)
        {
            lock (_lock)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(_path));
                new XDocument(new XElement("map", values.Select(v => v.Value is bool flag
                    ? new XElement("boolean", new XAttribute("name", v.Key), new XAttribute("value", flag ? "true" : "false"))
                    : new XElement("string", new XAttribute("name", v.Key), v.Value)))).Save(_path);
            }
        }

        private sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            private readonly SharedPreferences _preferences;
            private readonly Dictionary<string, object> _changes = new Dictionary<string, object>();
            private bool _clear;

            public Editor(SharedPreferences preferences)
            {
                _preferences = preferences;
            }

            public ISharedPreferencesEditor PutBoolean(string key, bool value)
            {
                _changes[key] = value;
                return this;
            }

            public ISharedPreferencesEditor PutString(string key, string value)
            {
                _changes[key] = value;
                return this;
            }

            public ISharedPreferencesEditor Clear()
            {
                _clear = true;
                return this;
            }

            public bool Commit()
            {
                lock (_lock)
                {
                    var values = _clear ? new Dictionary<string, object>() : _preferences.Read();
                    foreach (var change in _changes)
                    {
                        if (change.Value == null)
                        {
                            values.Remove(change.Key);
                        }
                        else
                        {
                            values[change.Key] = change.Value;
                        }
                    }
                    _preferences.Write(values);
                    return true;
                }
            }
        }
    }
}
