/*
 * Keeps app-wide settings in one lazily created object. The private constructor sets the scan
 * behavior to Add. Instance takes a lock on every read, so callers arriving together on first use
 * still get a single shared object.
 */
using MvvmCross;
using MvvmCross.Plugin.JsonLocalization;
using Plugin.Settings;

namespace Velrenia.MyScan.Shared
{
    class AppSettings
    {

        private static AppSettings _instance = null;
        private static readonly object @lock = new object();

        /// <summary>
        /// Starts as Add; a change made through Instance is seen by every later reader.
        /// </summary>
        public ItemBarcodeScanBehavior BarcodeScannedAction { get; set; }

        private AppSettings()
        {
            BarcodeScannedAction = ItemBarcodeScanBehavior.Add;
        }

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>The instance.</value>
        public static AppSettings Instance
        {
            get
            {
                lock (@lock)
                {
                    if (_instance == null)
                    {
                        _instance = new AppSettings();
                    }
                    return _instance;
                }
            }
        }
    }
}
