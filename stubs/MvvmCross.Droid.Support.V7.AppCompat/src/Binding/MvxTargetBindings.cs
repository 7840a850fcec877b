/*
 * Stand-in for MvvmCross' target bindings: what a binding sets on a view. The registry makes the binding for
 * a view and a target name: a custom factory registered for the view's type and the name (Setup's
 * FillTargetFactories), else the Android ones: Click (runs a command; the view is enabled as the command
 * can execute), Visibility (bool or MvxVisibility to the view's visibility), Text (a text view's text; an
 * edit text's flows back), and any other public property of the view by its name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Platforms.Android.Binding.Target;
using MvvmCross.UI;

namespace MvvmCross.Binding.Bindings.Target
{
    public interface IMvxTargetBinding : IDisposable
    {
        Type TargetType { get; }

        MvxBindingMode DefaultMode { get; }

        void SetValue(object value);

        void SubscribeToEvents();

        event EventHandler<object> ValueChanged;
    }

    public abstract class MvxTargetBinding : IMvxTargetBinding
    {
        protected MvxTargetBinding(object target)
        {
            Target = target;
        }

        public object Target { get; }

        public abstract Type TargetType { get; }

        public virtual MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

        public abstract void SetValue(object value);

        public virtual void SubscribeToEvents()
        {
        }

        public event EventHandler<object> ValueChanged;

        protected void FireValueChanged(object newValue)
        {
            ValueChanged?.Invoke(this, newValue);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool isDisposing)
        {
        }
    }
}

namespace MvvmCross.Binding.Bindings.Target.Construction
{
    public interface IMvxTargetBindingFactoryRegistry
    {
        void RegisterCustomBindingFactory<TView>(string customName, Func<TView, IMvxTargetBinding> creator) where TView : class;
    }

    public class MvxTargetBindingFactoryRegistry : IMvxTargetBindingFactoryRegistry
    {
        private static readonly List<(Type Type, string Name, Func<object, IMvxTargetBinding> Creator)> _factories = new List<(Type, string, Func<object, IMvxTargetBinding>)>();

        public void RegisterCustomBindingFactory<TView>(string customName, Func<TView, IMvxTargetBinding> creator) where TView : class
        {
            _factories.Add((typeof(TView), customName, target => creator((TView)target)));
        }

        internal static IMvxTargetBinding Create(object target, string name)
        {
            var factory = _factories.LastOrDefault(f => f.Name == name && f.Type.IsInstanceOfType(target));
            if (factory.Creator != null)
            {
                return factory.Creator(target);
            }
            switch (name)
            {
                case "Click" when target is View view:
                    return new MvxViewClickBinding(view);
                case "Visibility" when target is View view:
                    return new MvxViewVisibilityBinding(view);
                case "Text" when target is TextView textView:
                    return new MvxTextViewTextBinding(textView);
                default:
                    return new MvxPropertyTargetBinding(target, name);
            }
        }
    }
}

namespace MvvmCross.Platforms.Android.Binding.Target
{
    using MvvmCross.Platforms.Android.Core;

    /// <summary>The base of a binding to an Android view: its value is set on the main thread.</summary>
    public abstract class MvxAndroidTargetBinding : MvxTargetBinding
    {
        private IMvxAndroidGlobals _androidGlobals;

        protected MvxAndroidTargetBinding(object target) : base(target)
        {
        }

        protected IMvxAndroidGlobals AndroidGlobals => _androidGlobals ??= Mvx.IoCProvider.Resolve<IMvxAndroidGlobals>();

        public override void SetValue(object value)
        {
            var target = Target;
            if (target != null)
            {
                MvxMainThread.Run(() => SetValueImpl(target, value));
            }
        }

        protected abstract void SetValueImpl(object target, object value);
    }

    /// <summary>A public property of the target by its name.</summary>
    public class MvxPropertyTargetBinding : MvxAndroidTargetBinding
    {
        private readonly System.Reflection.PropertyInfo _property;

        public MvxPropertyTargetBinding(object target, string propertyName) : base(target)
        {
            _property = target.GetType().GetProperties().FirstOrDefault(p => p.Name == propertyName && p.CanWrite)
                ?? throw new MissingMemberException(target.GetType().FullName, propertyName);
        }

        public override Type TargetType => _property.PropertyType;

        protected override void SetValueImpl(object target, object value)
        {
            _property.SetValue(target, ConvertTo(value, _property.PropertyType));
        }

        internal static object ConvertTo(object value, Type type)
        {
            if (value == null)
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            if (type.IsInstanceOfType(value))
            {
                return value;
            }
            if (type == typeof(string))
            {
                return value.ToString();
            }
            return Convert.ChangeType(value, Nullable.GetUnderlyingType(type) ?? type, System.Globalization.CultureInfo.CurrentCulture);
        }
    }

    public class MvxViewClickBinding : MvxAndroidTargetBinding
    {
        private ICommand _command;

        public MvxViewClickBinding(View view) : base(view)
        {
            view.Click += OnClick;
        }

        public override Type TargetType => typeof(ICommand);

        protected override void SetValueImpl(object target, object value)
        {
            if (_command != null)
            {
                _command.CanExecuteChanged -= OnCanExecuteChanged;
            }
            _command = value as ICommand;
            if (_command != null)
            {
                _command.CanExecuteChanged += OnCanExecuteChanged;
            }
            OnCanExecuteChanged(this, EventArgs.Empty);
        }

        private void OnCanExecuteChanged(object sender, EventArgs e)
        {
            MvxMainThread.Run(() => ((View)Target).Enabled = _command == null || _command.CanExecute(null));
        }

        private void OnClick(object sender, EventArgs e)
        {
            if (_command?.CanExecute(null) == true)
            {
                _command.Execute(null);
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            ((View)Target).Click -= OnClick;
            if (_command != null)
            {
                _command.CanExecuteChanged -= OnCanExecuteChanged;
            }
        }
    }

    public class MvxViewVisibilityBinding : MvxAndroidTargetBinding
    {
        public MvxViewVisibilityBinding(View view) : base(view)
        {
        }

        public override Type TargetType => typeof(MvxVisibility);

        protected override void SetValueImpl(object target, object value)
        {
            ((View)target).Visibility = value switch
            {
                ViewStates states => states,
                MvxVisibility.Hidden => ViewStates.Invisible,
                MvxVisibility.Collapsed => ViewStates.Gone,
                bool visible => visible ? ViewStates.Visible : ViewStates.Gone,
                null => ViewStates.Gone,
                _ => ViewStates.Visible
            };
        }
    }

    /// <summary>A text view's text; an edit text's text is two-way: what the user types goes to the source.</summary>
    public class MvxTextViewTextBinding : MvxAndroidTargetBinding
    {
        private bool _setting;

        public MvxTextViewTextBinding(TextView view) : base(view)
        {
        }

        public override Type TargetType => typeof(string);

        public override MvxBindingMode DefaultMode => Target is EditText ? MvxBindingMode.TwoWay : MvxBindingMode.OneWay;

        public override void SubscribeToEvents()
        {
            ((TextView)Target).TextChanged += OnTextChanged;
        }

        protected override void SetValueImpl(object target, object value)
        {
            _setting = true;
            ((TextView)target).Text = value?.ToString();
            _setting = false;
        }

        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            if (!_setting)
            {
                FireValueChanged(e.Text);
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            ((TextView)Target).TextChanged -= OnTextChanged;
        }
    }
}
