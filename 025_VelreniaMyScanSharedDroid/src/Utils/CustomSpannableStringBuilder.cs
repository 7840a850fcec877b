/*
 * Builds a text buffer by appending plain strings and HTML-style tags such as <b>, <big> and <br>
 * to an inner SpannableStringBuilder, and checks the device model. The tags are stored as literal
 * characters, and no spans are applied here.
 */
using Android.Text;
using Android.Util;

namespace Velrenia.MyScan.Shared.Droid.Utils
{
    public class CustomSpannableStringBuilder : SpannableStringBuilder
    {
        /// <summary>
        /// Every append method writes to this inner builder, not to the base instance the class
        /// extends. Read the results through GetSpannableStringBuilder.
        /// </summary>
        private SpannableStringBuilder _builder;

        public CustomSpannableStringBuilder(string text)
        {
            _builder = new SpannableStringBuilder(text);
        }
        public CustomSpannableStringBuilder()
        {
            _builder = new SpannableStringBuilder();
        }

        public void Append(string text)
        {
            _builder.Append(text);
        }

        public void AppendBoldLarge(string text)
        {
            _builder.Append("<big><b>" + text + "</b></big>"); 
        }

        public void AppendBold(string text)
        {
            _builder.Append("<b>" + text + "</b>");
        }

        public void NewLine()
        {
            _builder.Append("<br>");
        }

        public void DoubleNewLine()
        {
            _builder.Append("<br>");
            _builder.Append("<br>");
        }

        public SpannableStringBuilder GetSpannableStringBuilder()
        {
            return _builder;
        }
    }


    public class DeviceHelper  
    {
        /// <summary>
        /// True when Build.Model, upper-cased, equals either of the two listed model codes.
        /// </summary>
        public static bool DeviceIsSelfscanner()
        {
            return Android.OS.Build.Model.ToUpper().Equals("PS20J") || Android.OS.Build.Model.ToUpper().Equals("MC18N0");
        }
    }

}
