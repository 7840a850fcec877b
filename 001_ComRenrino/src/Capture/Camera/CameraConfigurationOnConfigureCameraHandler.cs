/*
 * Delegate matching the camera configuration callback: an int and an object in, an object out.
 */
using System;
using Android.Runtime;

namespace Com.Renrino.Capture.Camera {
	public delegate global::Java.Lang.Object CameraConfigurationOnConfigureCameraHandler (int p0, global::Java.Lang.Object p1);
}
