/*
 * Stand-in for Microsoft.AppCenter, Microsoft.AppCenter.Analytics and Microsoft.AppCenter.Crashes: the app's
 * analytics and crash reports, which go to the vendor's service. There is no such service here: Start notes
 * the services it was asked for, and a tracked error is written to standard error.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        public static bool Configured { get; private set; }

        public static IReadOnlyList<Type> Services { get; private set; } = Array.Empty<Type>();

        public static void Start(string appSecret, params Type[] services)
        {
            Configured = !string.IsNullOrEmpty(appSecret);
            Services = services.ToArray();
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public class Analytics
    {
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public class Crashes
    {
        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            Console.Error.WriteLine("AppCenter error (" + string.Join(", ", properties?.Select(p => p.Key + "=" + p.Value) ?? Enumerable.Empty<string>()) + "): " + exception);
        }
    }
}
