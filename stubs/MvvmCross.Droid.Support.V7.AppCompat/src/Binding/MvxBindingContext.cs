/*
 * Stand-in for MvvmCross' binding contexts: a view (activity, fragment, list row) owns a binding context
 * whose DataContext (its view model) all its bindings read; setting it rebinds them. On Android the context
 * also inflates layouts with the bindings that their local:MvxBind attributes describe (BindingInflate).
 */
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using MvvmCross.Platforms.Android.Binding;

namespace MvvmCross.Binding.BindingContext
{
    public interface IMvxBindingContext
    {
        object DataContext { get; set; }

        void RegisterBinding(object target, IMvxUpdateableBinding binding);

        void ClearAllBindings();
    }

    public interface IMvxBindingContextOwner
    {
        IMvxBindingContext BindingContext { get; set; }
    }

    /// <summary>A binding that reads the context's data context.</summary>
    public interface IMvxUpdateableBinding : System.IDisposable
    {
        object DataContext { get; set; }
    }
}

namespace MvvmCross.Platforms.Android.Binding.BindingContext
{
    using MvvmCross.Binding.BindingContext;

    public interface IMvxAndroidBindingContext : IMvxBindingContext
    {
        View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot);
    }

    public class MvxAndroidBindingContext : IMvxAndroidBindingContext
    {
        private readonly Context _droidContext;
        private readonly List<IMvxUpdateableBinding> _bindings = new List<IMvxUpdateableBinding>();
        private object _dataContext;

        public MvxAndroidBindingContext(Context droidContext, object dataContext = null)
        {
            _droidContext = droidContext;
            _dataContext = dataContext;
        }

        public object DataContext
        {
            get => _dataContext;
            set
            {
                _dataContext = value;
                foreach (var binding in _bindings.ToArray())
                {
                    binding.DataContext = value;
                }
            }
        }

        public void RegisterBinding(object target, IMvxUpdateableBinding binding)
        {
            _bindings.Add(binding);
            binding.DataContext = _dataContext;
        }

        public void ClearAllBindings()
        {
            foreach (var binding in _bindings)
            {
                binding.Dispose();
            }
            _bindings.Clear();
        }

        public View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot)
        {
            return new MvxLayoutInflater(_droidContext, this).Inflate(resourceId, viewGroup, attachToRoot);
        }
    }

    public static class MvxBindingContextOwnerExtensions
    {
        public static View BindingInflate(this IMvxBindingContextOwner owner, int resourceId, ViewGroup viewGroup)
        {
            return BindingInflate(owner, resourceId, viewGroup, viewGroup != null);
        }

        public static View BindingInflate(this IMvxBindingContextOwner owner, int resourceId, ViewGroup viewGroup, bool attachToRoot)
        {
            return ((IMvxAndroidBindingContext)owner.BindingContext).BindingInflate(resourceId, viewGroup, attachToRoot);
        }
    }
}

namespace MvvmCross.Platforms.Android.Binding
{
    using global::Android.App;
    using global::Android.Util;
    using MvvmCross.Binding.BindingContext;

    /// <summary>
    /// The layout inflater that binds: each view that it makes gets the bindings of its local:MvxBind
    /// attribute ("Target Source[, Converter=Name][, ConverterParameter=Value][, Mode=TwoWay]; ...") and its
    /// local:MvxLang attribute ("Target key; ...": the data context's text for the key, from its TextSource).
    /// </summary>
    public class MvxLayoutInflater : LayoutInflater
    {
        public const string ResAuto = "http://schemas.android.com/apk/res-auto";

        private readonly IMvxBindingContext _bindingContext;

        public MvxLayoutInflater(Context context, IMvxBindingContext bindingContext) : base(context)
        {
            _bindingContext = bindingContext;
            Factory2 = context as Activity;
        }

        protected override View OnCreateView(View parent, string name, IAttributeSet attrs)
        {
            var view = base.OnCreateView(parent, name, attrs);
            string bindings = attrs.GetAttributeValue(ResAuto, "MvxBind");
            if (!string.IsNullOrWhiteSpace(bindings))
            {
                foreach (var description in MvxBindingDescription.Parse(bindings))
                {
                    _bindingContext.RegisterBinding(view, new MvxFullBinding(view, description));
                }
            }
            string texts = attrs.GetAttributeValue(ResAuto, "MvxLang");
            if (!string.IsNullOrWhiteSpace(texts))
            {
                foreach (var description in MvxBindingDescription.Parse(texts))
                {
                    description.ConverterParameter = description.SourcePath;
                    description.SourcePath = "TextSource";
                    description.Converter = "Language";
                    _bindingContext.RegisterBinding(view, new MvxFullBinding(view, description));
                }
            }
            return view;
        }
    }
}
