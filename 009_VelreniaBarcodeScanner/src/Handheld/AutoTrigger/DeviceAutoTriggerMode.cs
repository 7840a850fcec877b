namespace Velrenia.BarcodeScanner.Handheld.AutoTrigger
{
    /// <summary>
    /// Device auto trigger mode.
    /// </summary>
    public enum DeviceAutoTriggerMode
    {
        /// <summary>
        /// Off mode. No automatic triggering will occur.
        /// </summary>
        Off = 0,

        /// <summary>
        /// Autoscan mode on. This will switch off automatic triggering after
        /// a barcode have been detected.
        /// </summary>
        AutoOn = 1,

        /// <summary>
        /// Always on mode. This will ensure that automatic triggering continues
        /// even after having detected a barcode.
        /// </summary>
        AlwaysOn = 2,

        /// <summary>
        /// No change mode indicating that the current device auto trigger mode will
        /// not be changed.
        /// </summary>
        DoNotChange = 3
    }
}
