/*
 * Stand-in for the reader SDK's com.renrino.capture.camera.Metadata: what the camera says of its frames (the binding passes it only).
 */
using Android.Runtime;

namespace Com.Renrino.Capture.Camera
{
    [Register("com/renrino/capture/camera/Metadata", DoNotGenerateAcw = true)]
    public class Metadata : Java.Lang.Object
    {
    }
}
