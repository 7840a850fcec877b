using Android.Runtime;

namespace Com.Renrino.Capture.Camera
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraNotifyListener']"
	[Register ("com/renrino/capture/camera/CameraNotifyListener", "", "Com.Renrino.Capture.Camera.ICameraNotifyListenerInvoker")]
	public interface ICameraNotifyListener : global::Android.Runtime.IJavaObject {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraNotifyListener']/method[@name='onCameraAvailable' and count(parameter)=0]"
		[Register ("onCameraAvailable", "()V", "GetOnCameraAvailableHandler:Com.Renrino.Capture.Camera.ICameraNotifyListenerInvoker, VelneVio")]
		void OnCameraAvailable ();
		
	}
}
