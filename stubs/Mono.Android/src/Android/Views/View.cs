/*
 * Stand-in for Mono.Android's Android.Views.View: a view on the screen, made by code or by the layout
 * inflater through its (Context, IAttributeSet) constructor, which reads the android: attributes (id,
 * visibility, enabled, tag, contentDescription). It holds its state (id, visibility, click handlers, tag,
 * layout parameters) and raises its events when the host taps it (touch, then click; a view that takes no
 * click passes the tap on to its parent).
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    [Register("android/view/View", DoNotGenerateAcw = true)]
    public class View : Java.Lang.Object
    {
        internal const string AndroidNs = "http://schemas.android.com/apk/res/android";

        private IOnClickListener _onClickListener;
        private StatusBarVisibility _systemUiVisibility;

        public View(Context context)
        {
            Context = context;
        }

        public View(Context context, IAttributeSet attrs) : this(context)
        {
            string id = attrs?.GetAttributeValue(AndroidNs, "id");
            if (id != null)
            {
                Id = ResolveId(id);
            }
            switch (attrs?.GetAttributeValue(AndroidNs, "visibility"))
            {
                case "gone":
                    Visibility = ViewStates.Gone;
                    break;
                case "invisible":
                    Visibility = ViewStates.Invisible;
                    break;
            }
            Enabled = attrs?.GetAttributeValue(AndroidNs, "enabled") != "false";
            Tag = ResourceTable.Resolve(attrs?.GetAttributeValue(AndroidNs, "tag"));
            ContentDescription = ResourceTable.Resolve(attrs?.GetAttributeValue(AndroidNs, "contentDescription"));
        }

        protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Context Context { get; }

        public int Id { get; set; } = -1;

        public ViewStates Visibility { get; set; }

        public bool Enabled { get; set; } = true;

        public bool Selected { get; set; }

        public Java.Lang.Object Tag { get; set; }

        public string ContentDescription { get; set; }

        public TextAlignment TextAlignment { get; set; }

        public ViewGroup.LayoutParams LayoutParameters { get; set; } = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

        public ViewGroup Parent { get; internal set; }

        public View RootView => Parent == null ? this : Parent.RootView;

        public Resources Resources => Context.Resources;

        public IBinder WindowToken => null;

        public bool IsFocused { get; private set; }

        public StatusBarVisibility SystemUiVisibility
        {
            get => _systemUiVisibility;
            set
            {
                if (_systemUiVisibility != value)
                {
                    _systemUiVisibility = value;
                    SystemUiVisibilityChange?.Invoke(this, new SystemUiVisibilityChangeEventArgs(value));
                }
            }
        }

        public event EventHandler Click;

        public event EventHandler<LongClickEventArgs> LongClick;

        public event EventHandler<TouchEventArgs> Touch;

        public event EventHandler<SystemUiVisibilityChangeEventArgs> SystemUiVisibilityChange;

        public void SetOnClickListener(IOnClickListener listener)
        {
            _onClickListener = listener;
            Click = null;
        }

        /// <summary>Clicks the view, as a tap does: its click handlers run; false if it has none or is disabled.</summary>
        public bool PerformClick()
        {
            if (!Enabled || (Click == null && _onClickListener == null))
            {
                return false;
            }
            _onClickListener?.OnClick(this);
            Click?.Invoke(this, EventArgs.Empty);
            return true;
        }

        public bool PerformLongClick()
        {
            var handler = LongClick;
            handler?.Invoke(this, new LongClickEventArgs(true));
            return handler != null;
        }

        internal virtual void PerformTap()
        {
            var touch = new TouchEventArgs(false);
            Touch?.Invoke(this, touch);
            // A view that takes no clicks leaves the touch to the view that holds it, as Android does.
            if (!touch.Handled && !PerformClick() && Enabled)
            {
                Parent?.PerformTap();
            }
        }

        /// <summary>What the view shows, for the host; a plain view shows nothing.</summary>
        internal virtual string DescribeContent()
        {
            return ContentDescription ?? string.Empty;
        }

        public View FindViewById(int id)
        {
            return FindViewTraversal(id);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)FindViewTraversal(id);
        }

        internal virtual View FindViewTraversal(int id)
        {
            return Id == id ? this : null;
        }

        public void SetPadding(int left, int top, int right, int bottom)
        {
        }

        public virtual void SetBackgroundColor(Color color)
        {
        }

        public bool RequestFocus()
        {
            IsFocused = true;
            return true;
        }

        public bool RequestFocusFromTouch()
        {
            return RequestFocus();
        }

        public void ClearFocus()
        {
            IsFocused = false;
        }

        /// <summary>The id that an android:id attribute names: "@+id/x" and "@id/x" the app's, "@android:id/x" the framework's.</summary>
        internal static int ResolveId(string value)
        {
            bool framework = value.StartsWith("@android:");
            string name = value.Substring(value.IndexOf('/') + 1);
            int id = ResourceTable.GetIdentifier(name, framework ? "android:id" : "id");
            if (id == 0)
            {
                throw new Resources.NotFoundException("No id resource named " + value);
            }
            return id;
        }

        public override string ToString()
        {
            var entry = ResourceTable.Find(Id);
            return GetType().Name + (entry != null ? " #" + entry.Name : string.Empty);
        }

        [Register("android/view/View$OnClickListener", DoNotGenerateAcw = true)]
        public interface IOnClickListener : IJavaObject
        {
            void OnClick(View v);
        }

        public class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled)
            {
                Handled = handled;
            }

            public bool Handled { get; set; }
        }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled)
            {
                Handled = handled;
            }

            public bool Handled { get; set; }
        }

        public class SystemUiVisibilityChangeEventArgs : EventArgs
        {
            public SystemUiVisibilityChangeEventArgs(StatusBarVisibility visibility)
            {
                Visibility = visibility;
            }

            public StatusBarVisibility Visibility { get; }
        }
    }
}
