using System;
using Com.Renrino.Dis;

namespace Velrenia.BarcodeScanner.Renrino
{
    /// <summary>
    /// Interface implementing the mobile barcode scanner on the camera of the Renrino reader SDK.
    /// </summary>
    public interface IRenrinoBarcodeScanner : IMobileBarcodeScanner
    {
        /// <summary>
        /// Error event raised whenever the reader SDK reports an error.
        /// </summary>
        event EventHandler<ErrorReceivedEventArgs> ErrorReceived;

        /// <summary>
        /// Connect the barcode scanner to the detector view that shows the camera.
        /// </summary>
        /// <param name="detectorView">The detector view.</param>
        void Connect(DMSDetectorView detectorView);

        /// <summary>
        /// Disconnect the barcode scanner from its detector view.
        /// </summary>
        void Disconnect();

        /// <summary>
        /// Start scanning with the connected detector view.
        /// </summary>
        void StartScanning();

        /// <summary>
        /// Stop scanning with the connected detector view.
        /// </summary>
        void StopScanning();
    }
}
