/*
 * Stand-in for Mono.Android's Android.Content.Intent: what to start. An explicit intent names an activity
 * class of the app; an implicit one (an action and data) is for another app (such as the system settings).
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Content
{
    [Register("android/content/Intent", DoNotGenerateAcw = true)]
    public class Intent : Java.Lang.Object
    {
        private readonly Dictionary<string, object> _extras = new Dictionary<string, object>();

        public Intent()
        {
        }

        public Intent(Context packageContext, Type type)
        {
            ComponentType = type;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public string Action { get; }

        public Android.Net.Uri Data { get; }

        /// <summary>The activity class that an explicit intent starts.</summary>
        public Type ComponentType { get; }

        public Intent PutExtra(string name, string value)
        {
            _extras[name] = value;
            return this;
        }

        public string GetStringExtra(string name)
        {
            return _extras.TryGetValue(name, out var value) ? value as string : null;
        }

        public override string ToString()
        {
            return ComponentType != null ? "Intent { cmp=" + ComponentType.FullName + " }" : "Intent { act=" + Action + " dat=" + Data + " }";
        }
    }
}
