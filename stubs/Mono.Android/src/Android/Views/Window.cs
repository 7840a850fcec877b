/*
 * Stand-in for Mono.Android's Android.Views.Window: the window of an activity or dialog. Its decor view
 * holds the content frame (android:id/content) that SetContentView fills.
 */
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Widget;

namespace Android.Views
{
    [Register("android/view/Window", DoNotGenerateAcw = true)]
    public class Window : Java.Lang.Object
    {
        private readonly FrameLayout _content;

        public Window(Context context)
        {
            Context = context;
            var decor = new FrameLayout(context);
            _content = new FrameLayout(context) { Id = Android.Resource.Id.Content };
            decor.AddView(_content);
            DecorView = decor;
            WindowManager = new WindowManagerImpl();
        }

        public Context Context { get; }

        public View DecorView { get; }

        internal View ContentView => _content.GetChildAt(0);

        internal IWindowManager WindowManager { get; }

        public View CurrentFocus => Focused(DecorView);

        public void SetContentView(View view)
        {
            _content.RemoveAllViews();
            _content.AddView(view);
        }

        public View FindViewById(int id)
        {
            return DecorView.FindViewById(id);
        }

        private static View Focused(View view)
        {
            if (view.IsFocused)
            {
                return view;
            }
            var group = view as ViewGroup;
            return group == null ? null : Enumerable.Range(0, group.ChildCount).Select(i => Focused(group.GetChildAt(i))).FirstOrDefault(v => v != null);
        }

        private sealed class WindowManagerImpl : Java.Lang.Object, IWindowManager
        {
            public Display DefaultDisplay { get; } = new Display();
        }
    }

    [Register("android/view/WindowManager", DoNotGenerateAcw = true)]
    public interface IWindowManager : IJavaObject
    {
        Display DefaultDisplay { get; }
    }

    /// <summary>The phone's screen: a 1080 x 1920 pixel portrait display.</summary>
    [Register("android/view/Display", DoNotGenerateAcw = true)]
    public class Display : Java.Lang.Object
    {
        public void GetMetrics(Util.DisplayMetrics outMetrics)
        {
            outMetrics.WidthPixels = 1080;
            outMetrics.HeightPixels = 1920;
        }
    }
}
