/*
 * Stand-in for MvvmCross' binding engine (the Swiss binding language and MvxFullBinding): a binding carries
 * the value at a source path of the data context (e.g. "Items", "Item.Name", "." for the data context
 * itself; each step a public property or field), through a value converter, to a target binding on the view, and back from the view for two-way
 * target bindings. It follows the source path through INotifyPropertyChanged, and sets the target on the
 * main thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Converters;
using MvvmCross.Platforms.Android.Binding.Target;
using MvvmCross.Platforms.Android.Core;

namespace MvvmCross.Platforms.Android.Binding
{
    public class MvxBindingDescription
    {
        public string TargetName { get; set; }

        public string SourcePath { get; set; }

        public string Converter { get; set; }

        public string ConverterParameter { get; set; }

        public MvxBindingMode Mode { get; set; }

        /// <summary>The descriptions of "Target Source, Key=Value; ..." (values may be quoted).</summary>
        public static IEnumerable<MvxBindingDescription> Parse(string text)
        {
            foreach (string part in SplitOutsideQuotes(text, ';').Select(p => p.Trim()).Where(p => p.Length > 0))
            {
                int space = part.IndexOfAny(new[] { ' ', '\t' });
                var description = new MvxBindingDescription { TargetName = space < 0 ? part : part.Substring(0, space) };
                string[] items = SplitOutsideQuotes(space < 0 ? string.Empty : part.Substring(space + 1), ',').Select(i => i.Trim()).ToArray();
                description.SourcePath = items.Length == 0 || items[0].Length == 0 || items[0].Contains('=') ? "." : items[0];
                foreach (string item in items.Where(i => i.Contains('=')))
                {
                    string key = item.Substring(0, item.IndexOf('=')).Trim();
                    string value = item.Substring(item.IndexOf('=') + 1).Trim().Trim('\'', '"');
                    switch (key)
                    {
                        case "Converter":
                            description.Converter = value;
                            break;
                        case "ConverterParameter":
                            description.ConverterParameter = value;
                            break;
                        case "Mode":
                            description.Mode = (MvxBindingMode)Enum.Parse(typeof(MvxBindingMode), value);
                            break;
                    }
                }
                yield return description;
            }
        }

        private static IEnumerable<string> SplitOutsideQuotes(string text, char separator)
        {
            int start = 0;
            char quote = '\0';
            for (int i = 0; i < text.Length; i++)
            {
                if (quote != '\0')
                {
                    quote = text[i] == quote ? '\0' : quote;
                }
                else if (text[i] == '\'' || text[i] == '"')
                {
                    quote = text[i];
                }
                else if (text[i] == separator)
                {
                    yield return text.Substring(start, i - start);
                    start = i + 1;
                }
            }
            yield return text.Substring(start);
        }
    }

    public class MvxFullBinding : IMvxUpdateableBinding
    {
        private readonly MvxBindingDescription _description;
        private readonly IMvxTargetBinding _target;
        private readonly IMvxValueConverter _converter;
        private readonly List<INotifyPropertyChanged> _observed = new List<INotifyPropertyChanged>();
        private object _dataContext;

        public MvxFullBinding(object target, MvxBindingDescription description)
        {
            _description = description;
            _target = MvxTargetBindingFactoryRegistry.Create(target, description.TargetName);
            _converter = description.Converter == null ? null : MvxValueConverterRegistry.Find(description.Converter);
            var mode = description.Mode == MvxBindingMode.Default ? _target.DefaultMode : description.Mode;
            if (mode == MvxBindingMode.TwoWay || mode == MvxBindingMode.OneWayToSource)
            {
                _target.ValueChanged += (sender, value) => SetSourceValue(value);
                _target.SubscribeToEvents();
            }
        }

        public object DataContext
        {
            get => _dataContext;
            set
            {
                _dataContext = value;
                UpdateTarget();
            }
        }

        private void UpdateTarget()
        {
            Unobserve();
            object value = _dataContext;
            foreach (string member in Path)
            {
                if (value is INotifyPropertyChanged notifier)
                {
                    notifier.PropertyChanged += OnSourcePropertyChanged;
                    _observed.Add(notifier);
                }
                value = value == null ? null : value.GetType().GetProperty(member, BindingFlags.Public | BindingFlags.Instance)?.GetValue(value)
                    ?? value.GetType().GetField(member, BindingFlags.Public | BindingFlags.Instance)?.GetValue(value);
            }
            if (_converter != null)
            {
                value = _converter.Convert(value, _target.TargetType, _description.ConverterParameter, CultureInfo.CurrentUICulture);
            }
            MvxMainThread.Run(() => _target.SetValue(value));
        }

        private string[] Path => _description.SourcePath == "." ? Array.Empty<string>() : _description.SourcePath.Split('.');

        private void OnSourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(e.PropertyName) || Path.Contains(e.PropertyName))
            {
                UpdateTarget();
            }
        }

        private void SetSourceValue(object value)
        {
            object owner = _dataContext;
            string[] path = Path;
            for (int i = 0; i < path.Length - 1 && owner != null; i++)
            {
                owner = owner.GetType().GetProperty(path[i])?.GetValue(owner);
            }
            var property = path.Length == 0 ? null : owner?.GetType().GetProperty(path[path.Length - 1]);
            if (property?.CanWrite == true && property.SetMethod.IsPublic)
            {
                property.SetValue(owner, MvxPropertyTargetBinding.ConvertTo(value, property.PropertyType));
            }
        }

        private void Unobserve()
        {
            foreach (var notifier in _observed)
            {
                notifier.PropertyChanged -= OnSourcePropertyChanged;
            }
            _observed.Clear();
        }

        public void Dispose()
        {
            Unobserve();
            _target.Dispose();
        }
    }

    /// <summary>The value converters that bindings name: a converter class XValueConverter or XConverter is "X".</summary>
    internal static class MvxValueConverterRegistry
    {
        private static readonly Dictionary<string, IMvxValueConverter> _converters = new Dictionary<string, IMvxValueConverter>();

        public static void Add(IEnumerable<Assembly> assemblies)
        {
            foreach (var type in assemblies.Distinct().SelectMany(a => a.GetTypes()).Where(t => typeof(IMvxValueConverter).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null))
            {
                string name = type.Name.EndsWith("ValueConverter") ? type.Name.Substring(0, type.Name.Length - 14)
                    : type.Name.EndsWith("Converter") ? type.Name.Substring(0, type.Name.Length - 9) : type.Name;
                _converters[name.StartsWith("Mvx") ? name.Substring(3) : name] = (IMvxValueConverter)Activator.CreateInstance(type);
            }
        }

        public static IMvxValueConverter Find(string name)
        {
            return _converters.TryGetValue(name, out var converter) ? converter : throw new KeyNotFoundException("No value converter named " + name);
        }
    }
}
