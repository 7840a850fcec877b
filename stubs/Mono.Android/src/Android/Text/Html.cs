/*
 * Stand-in for Mono.Android's Android.Text: spanned (styled) text. Html.FromHtml gives the text that an
 * HTML fragment shows: tags dropped, line and paragraph breaks kept, entities decoded; the styles are not
 * kept. SpannableStringBuilder builds a text.
 */
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Android.Runtime;

namespace Android.Text
{
    [Register("android/text/Spanned", DoNotGenerateAcw = true)]
    public interface ISpanned : IJavaObject
    {
    }

    internal sealed class SpannedString : Java.Lang.Object, ISpanned
    {
        private readonly string _text;

        public SpannedString(string text)
        {
            _text = text;
        }

        public override string ToString() => _text;
    }

    [Register("android/text/Html", DoNotGenerateAcw = true)]
    public class Html : Java.Lang.Object
    {
        public static ISpanned FromHtml(string source)
        {
            return new SpannedString(ToText(source));
        }

        internal static string ToText(string html)
        {
            string text = Regex.Replace(html ?? string.Empty, @"\s+", " ");
            text = Regex.Replace(text, @"<\s*br\s*/?>|</\s*(p|div|h\d|li)\s*>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<[^>]*>", string.Empty);
            return WebUtility.HtmlDecode(text).Trim();
        }
    }

    [Register("android/text/SpannableStringBuilder", DoNotGenerateAcw = true)]
    public class SpannableStringBuilder : Java.Lang.Object, ISpanned
    {
        private readonly StringBuilder _text;

        public SpannableStringBuilder() : this(string.Empty)
        {
        }

        public SpannableStringBuilder(string text)
        {
            _text = new StringBuilder(text);
        }

        public SpannableStringBuilder Append(string text)
        {
            _text.Append(text);
            return this;
        }

        public override string ToString() => _text.ToString();
    }
}
