using Android.Runtime;

namespace Com.Renrino.Capture.Camera
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraDataListener']"
	[Register ("com/renrino/capture/camera/CameraDataListener", "", "Com.Renrino.Capture.Camera.ICameraDataListenerInvoker")]
	public interface ICameraDataListener : global::Android.Runtime.IJavaObject {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraDataListener']/method[@name='onPreviewFrame' and count(parameter)=1 and parameter[1][@type='com.renrino.capture.camera.ImageData']]"
		[Register ("onPreviewFrame", "(Lcom/renrino/capture/camera/ImageData;)V", "GetOnPreviewFrame_Lcom_renrino_capture_camera_ImageData_Handler:Com.Renrino.Capture.Camera.ICameraDataListenerInvoker, VelneVio")]
		void OnPreviewFrame (global::Com.Renrino.Capture.Camera.ImageData p0);
		
	}
}
