namespace Velrenia.BarcodeScanner.Handheld.AutoTrigger
{
    /// <summary>
    /// Device auto trigger range.
    /// </summary>
    public enum DeviceAutoTriggerRange
    {
        /// <summary>
        /// Near range indicates that autotriggering will only occur if the trigger button
        /// is being clicked or if the barcode is very near.
        /// </summary>
        Near = 0,

        /// <summary>
        /// Far range indicates that autotriggering will occur if the trigger button
        /// is being clicked or if the barcode is further away.
        /// </summary>
        Far = 1,

        /// <summary>
        /// No change indicates that the current auto trigger range will not be changed.
        /// </summary>
        DoNotChange = 2
    }
}
