/*
 * Copies three app parameters from the app engine into the Session singleton. Each one is applied
 * only when TryGetAppParameter yields a non-empty string, so a missing value leaves the current
 * Session value unchanged.
 */
using Velrenia.MyScan.Core.AppEngine;

namespace Velrenia.MyScan.Shared.Droid.Utils
{
    public class AppParametersHelper
    { 

        public static void SetAppParametersToSession(IAppEngine appEngine)
        {
            // Get max items per ticket parameter
            appEngine.TryGetAppParameter(AppConstants.MaxItemsPerTicket, out string maxItemPerTicket);
            if (!string.IsNullOrEmpty(maxItemPerTicket))
            {
                // int.Parse throws FormatException on text such as "12a", and that exception stops
                // the remaining parameters from being read.
                Session.Instance.MaxItemsPerTicket = int.Parse(maxItemPerTicket);
            }

            appEngine.TryGetAppParameter(AppConstants.MaxValueItemsSelectionSpinner, out string value);
            if (!string.IsNullOrEmpty(value))
            {
                Session.Instance.MaxValueItemsSelectionSpinner = int.Parse(value);
            }

            // Get age limitation message parameter
            appEngine.TryGetAppParameter(AppConstants.SuppressAgeLimitationMessages, out string suppressAgeLimitationMessages);
            if (!string.IsNullOrEmpty(suppressAgeLimitationMessages))
            {
                // bool.Parse accepts only true or false, ignoring case and surrounding whitespace,
                // and throws on any other text.
                Session.Instance.SuppressAgeLimitationMessages = bool.Parse(suppressAgeLimitationMessages);
            }
        }
    }
}
