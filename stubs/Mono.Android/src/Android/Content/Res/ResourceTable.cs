/*
 * Stand-in for what Android's build puts into the app's package and its resource manager reads: the app's
 * resources, assets and manifest. Each Xamarin.Android part of the app embeds its Resources/ (layout/*.xml,
 * values/*.xml, drawables) and Assets/ files, and the application part its AndroidManifest.xml; each part's
 * Resource class (Resource.designer.cs, named by its [assembly: ResourceDesigner]) gives the ids. Load reads
 * them for the application's assembly and the parts it references, the application's first. Ids of the
 * framework (android:id/...) come from Android.Resource.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content.PM;
using Android.Runtime;

namespace Android.Content.Res
{
    internal static class ResourceTable
    {
        internal sealed class Entry
        {
            public string Type;
            public string Name;
            public Assembly Assembly;
        }

        internal sealed class AppManifest
        {
            public string Package;
            public int VersionCode;
            public string VersionName;
            public ApplicationInfo ApplicationInfo;
        }

        private static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
        private static readonly Dictionary<int, Entry> _byId = new Dictionary<int, Entry>();
        private static readonly Dictionary<(string, string), int> _byName = new Dictionary<(string, string), int>();
        private static readonly Dictionary<(string, string), string> _values = new Dictionary<(string, string), string>();
        private static readonly List<Assembly> _assemblies = new List<Assembly>();
        private static AppManifest _manifest;

        /// <summary>The app's assemblies that carry resources, the application's first.</summary>
        public static IReadOnlyList<Assembly> Assemblies => _assemblies;

        public static AppManifest Manifest => _manifest ?? throw new InvalidOperationException("The app has not started.");

        public static void Load(Assembly application)
        {
            AddIds(typeof(Android.Resource), null);
            var seen = new HashSet<string>();
            var pending = new Queue<Assembly>(new[] { application });
            while (pending.Count > 0)
            {
                var assembly = pending.Dequeue();
                if (!seen.Add(assembly.GetName().Name))
                {
                    continue;
                }
                var designer = assembly.GetCustomAttribute<ResourceDesignerAttribute>();
                if (designer != null)
                {
                    _assemblies.Add(assembly);
                    AddIds(assembly.GetType(designer.FullName, true), assembly);
                    AddValues(assembly);
                }
                foreach (var reference in assembly.GetReferencedAssemblies().Where(r => !r.Name.StartsWith("System") && !r.Name.StartsWith("Microsoft.") && r.Name != "netstandard"))
                {
                    pending.Enqueue(Assembly.Load(reference));
                }
            }
            _manifest = ReadManifest(application);
        }

        public static Entry Find(int id)
        {
            return _byId.TryGetValue(id, out var entry) ? entry : null;
        }

        /// <summary>The id of a resource by type and name; the framework's types are "android:id" and the like.</summary>
        public static int GetIdentifier(string name, string type)
        {
            return _byName.TryGetValue((type, name), out int id) ? id : 0;
        }

        /// <summary>The value of a string, color or dimension resource, references followed.</summary>
        public static string GetValue(int id, string type)
        {
            var entry = Find(id);
            if (entry == null || entry.Type != type || !_values.TryGetValue((type, entry.Name), out string value))
            {
                throw new Resources.NotFoundException("Unable to find " + type + " resource ID #0x" + id.ToString("x"));
            }
            return Resolve(value);
        }

        /// <summary>A literal attribute value, or the value of the resource it refers to ("@string/x").</summary>
        public static string Resolve(string value)
        {
            while (value != null && value.StartsWith("@") && value.Contains('/'))
            {
                string[] parts = value.Substring(1).Split('/');
                if (!_values.TryGetValue((parts[0], parts[1]), out value))
                {
                    return null;
                }
            }
            return value;
        }

        public static XElement OpenLayout(int id)
        {
            var entry = Find(id);
            if (entry?.Type != "layout")
            {
                throw new Resources.NotFoundException("Resource ID #0x" + id.ToString("x") + " is no layout");
            }
            using (var stream = OpenResource("Resources/layout/" + entry.Name + ".xml"))
            {
                return XDocument.Load(stream ?? throw new Resources.NotFoundException("No file for layout/" + entry.Name)).Root;
            }
        }

        /// <summary>An asset file of the app, by its path under Assets/; null if there is none.</summary>
        public static Stream OpenAsset(string path)
        {
            return OpenResource("Assets/" + path.TrimStart('/'));
        }

        private static Stream OpenResource(string name)
        {
            return _assemblies.Select(a => a.GetManifestResourceStream(name)).FirstOrDefault(s => s != null);
        }

        private static void AddIds(Type designer, Assembly assembly)
        {
            foreach (var kind in designer.GetNestedTypes())
            {
                string type = kind.Name == "Attribute" ? "attr" : kind.Name == "Dimension" ? "dimen" : kind.Name.ToLowerInvariant();
                foreach (var field in kind.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                {
                    int id = (int)field.GetValue(null);
                    string name = assembly == null ? char.ToLowerInvariant(field.Name[0]) + field.Name.Substring(1) : field.Name;
                    _byId.TryAdd(id, new Entry { Type = type, Name = name, Assembly = assembly });
                    _byName.TryAdd((assembly == null ? "android:" + type : type, name), id);
                }
            }
        }

        private static void AddValues(Assembly assembly)
        {
            foreach (string name in assembly.GetManifestResourceNames().Where(n => n.StartsWith("Resources/values/")))
            {
                using (var stream = assembly.GetManifestResourceStream(name))
                {
                    foreach (var element in XDocument.Load(stream).Root.Elements())
                    {
                        string type = element.Name.LocalName == "item" ? (string)element.Attribute("type") : element.Name.LocalName;
                        _values.TryAdd((type, (string)element.Attribute("name")), element.Value.Trim());
                    }
                }
            }
        }

        private static AppManifest ReadManifest(Assembly application)
        {
            using (var stream = application.GetManifestResourceStream("AndroidManifest.xml"))
            {
                var root = XDocument.Load(stream ?? throw new InvalidOperationException(application.GetName().Name + " has no AndroidManifest.xml")).Root;
                string label = (string)root.Element("application")?.Attribute(AndroidNs + "label");
                return new AppManifest
                {
                    Package = (string)root.Attribute("package"),
                    VersionCode = int.Parse((string)root.Attribute(AndroidNs + "versionCode") ?? "1", CultureInfo.InvariantCulture),
                    VersionName = (string)root.Attribute(AndroidNs + "versionName"),
                    ApplicationInfo = label != null && label.StartsWith("@string/")
                        ? new ApplicationInfo { LabelRes = GetIdentifier(label.Substring(8), "string") }
                        : new ApplicationInfo { NonLocalizedLabel = label }
                };
            }
        }
    }
}
