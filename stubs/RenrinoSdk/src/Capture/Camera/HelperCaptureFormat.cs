/*
 * Stand-in for the reader SDK's com.renrino.capture.camera.HelperCaptureFormat: the format of a camera frame's data (the binding passes it only).
 */
using Android.Runtime;

namespace Com.Renrino.Capture.Camera
{
    [Register("com/renrino/capture/camera/HelperCaptureFormat", DoNotGenerateAcw = true)]
    public class HelperCaptureFormat : Java.Lang.Object
    {
    }
}
