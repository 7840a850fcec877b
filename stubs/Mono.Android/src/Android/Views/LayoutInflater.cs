/*
 * Stand-in for Mono.Android's Android.Views.LayoutInflater: makes the views of a layout resource (the XML
 * in the part's Resources/layout) and returns its root. An element names a framework view ("TextView",
 * "LinearLayout", "WebView", "View") or the Java class of one ("android.support.v4.widget.DrawerLayout",
 * "com.renrino.dis.DMSDetectorView"), found among the app's types by its [Register] name; each view is
 * made through its (Context, IAttributeSet) constructor, unless the factory (the activity) makes it, as for
 * <fragment>. OnCreateView is where a subclass (MvvmCross' binding inflater) hooks in.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    [Register("android/view/LayoutInflater", DoNotGenerateAcw = true)]
    public class LayoutInflater : Java.Lang.Object
    {
        private static readonly string[] FrameworkPackages = { "android/widget/", "android/view/", "android/webkit/" };
        private static readonly ConcurrentDictionary<string, Type> _viewTypes = new ConcurrentDictionary<string, Type>();

        public LayoutInflater(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public IFactory2 Factory2 { get; set; }

        public static LayoutInflater From(Context context)
        {
            return (context as App.Activity)?.LayoutInflater ?? new LayoutInflater(context);
        }

        public View Inflate(int resource, ViewGroup root)
        {
            return Inflate(resource, root, root != null);
        }

        public virtual View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var view = CreateViewTree(ResourceTable.OpenLayout(resource), root);
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }
            return view;
        }

        private View CreateViewTree(XElement element, View parent)
        {
            var attrs = new XmlAttributeSet(element);
            var view = Factory2?.OnCreateView(parent, element.Name.LocalName, Context, attrs) ?? OnCreateView(parent, element.Name.LocalName, attrs);
            if (view is ViewGroup group && element.Name.LocalName != "fragment")
            {
                foreach (var child in element.Elements())
                {
                    group.AddView(CreateViewTree(child, group));
                }
            }
            return view;
        }

        /// <summary>Makes the view for one layout element.</summary>
        protected virtual View OnCreateView(View parent, string name, IAttributeSet attrs)
        {
            var type = _viewTypes.GetOrAdd(name, FindViewType);
            return (View)Activator.CreateInstance(type, Context, attrs);
        }

        private static Type FindViewType(string name)
        {
            var javaNames = name.Contains('.') ? new[] { name.Replace('.', '/') } : FrameworkPackages.Select(p => p + name).ToArray();
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                foreach (var type in LoadableTypes(assembly).Where(t => typeof(View).IsAssignableFrom(t)))
                {
                    string registered = type.GetCustomAttribute<RegisterAttribute>(false)?.Name;
                    if (javaNames.Contains(registered) || string.Equals(type.FullName, name, StringComparison.OrdinalIgnoreCase))
                    {
                        return type;
                    }
                }
            }
            throw new InvalidOperationException("Binary XML: error inflating class " + name);
        }

        private static Type[] LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null).ToArray();
            }
        }

        [Register("android/view/LayoutInflater$Factory2", DoNotGenerateAcw = true)]
        public interface IFactory2 : IJavaObject
        {
            View OnCreateView(View parent, string name, Context context, IAttributeSet attrs);
        }

        private sealed class XmlAttributeSet : Java.Lang.Object, IAttributeSet
        {
            private readonly XAttribute[] _attributes;

            public XmlAttributeSet(XElement element)
            {
                _attributes = element.Attributes().Where(a => !a.IsNamespaceDeclaration).ToArray();
            }

            public int AttributeCount => _attributes.Length;

            public string GetAttributeName(int index) => _attributes[index].Name.LocalName;

            public string GetAttributeValue(int index) => _attributes[index].Value;

            public string GetAttributeValue(string namespaceUri, string name)
            {
                return _attributes.FirstOrDefault(a => a.Name.LocalName == name && a.Name.NamespaceName == namespaceUri)?.Value;
            }
        }
    }
}
