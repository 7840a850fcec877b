using Velrenia.BarcodeScanner.Handheld.AutoTrigger;

namespace Velrenia.BarcodeScanner.Handheld
{
    /// <summary>
    /// Interface describing a handheld barcode scanner hardware device.
    /// </summary>
    public interface IHandheldBarcodeScanner : IBarcodeScanner
    {
        /// <summary>
        /// Enable this hardware device.
        /// </summary>
        void Enable();

        /// <summary>
        /// Disable this hardware device.
        /// </summary>
        void Disable();

        /// <summary>
        /// Unregister device events.
        /// </summary>
        void UnregisterDeviceEvents();

        /// <summary>
        /// Enable automatic scanner triggering.
        /// The barcode scanner will trigger automatically and scan any barcodes that are placed under the scanner.
        /// </summary>
        /// <param name="mode">The auto trigger mode.</param>
        /// <param name="range">The auto trigger range.</param>
        void EnableAutoTrigger(DeviceAutoTriggerMode mode, DeviceAutoTriggerRange range);

        /// <summary>
        /// Disable automatic scanner triggering.
        /// </summary>
        void DisableAutoTrigger();
    }
}
