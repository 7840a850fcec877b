/*
 * Delegate matching the resolution callback, which maps an int to an Android Point.
 */
using Android.Runtime;

namespace Com.Renrino.Capture.Camera {
	public delegate global::Android.Graphics.Point CameraConfigurationOnConfigureResolutionHandler (int p0);
}
