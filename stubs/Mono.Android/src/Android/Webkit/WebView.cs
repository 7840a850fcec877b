/*
 * Stand-in for Mono.Android's Android.Webkit.WebView: shows a web page that the app hands it as data; the
 * host is shown the page's text.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Widget;

namespace Android.Webkit
{
    [Register("android/webkit/WebView", DoNotGenerateAcw = true)]
    public class WebView : AbsoluteLayout
    {
        private string _page = string.Empty;

        public WebView(Context context) : base(context)
        {
        }

        public WebView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public void LoadData(string data, string mimeType, string encoding)
        {
            _page = data ?? string.Empty;
        }

        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl)
        {
            _page = data ?? string.Empty;
        }

        internal override string DescribeContent()
        {
            return Html.ToText(_page);
        }
    }
}

namespace Android.Widget
{
    [Register("android/widget/AbsoluteLayout", DoNotGenerateAcw = true)]
    public class AbsoluteLayout : Android.Views.ViewGroup
    {
        public AbsoluteLayout(Context context) : base(context)
        {
        }

        public AbsoluteLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
