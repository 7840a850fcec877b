/*
 * Stand-in for Mono.Android's Android.Hardware.Camera2.CaptureResult: the peer of android.hardware.camera2.CaptureResult (001 passes it only).
 */
using Android.Runtime;

namespace Android.Hardware.Camera2
{
    [Register("android/hardware/camera2/CaptureResult", DoNotGenerateAcw = true)]
    public class CaptureResult : Java.Lang.Object
    {
    }
}
