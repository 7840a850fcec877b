using Android.Runtime;

namespace Com.Renrino.Capture.Camera
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraErrorListener']"
	[Register ("com/renrino/capture/camera/CameraErrorListener", "", "Com.Renrino.Capture.Camera.ICameraErrorListenerInvoker")]
	public interface ICameraErrorListener : global::Android.Runtime.IJavaObject {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraErrorListener']/method[@name='onError' and count(parameter)=1 and parameter[1][@type='com.renrino.capture.camera.CameraHelper.CameraError']]"
		[Register ("onError", "(Lcom/renrino/capture/camera/CameraHelper$CameraError;)V", "GetOnError_Lcom_renrino_capture_camera_CameraHelper_CameraError_Handler:Com.Renrino.Capture.Camera.ICameraErrorListenerInvoker, VelneVio")]
		void OnError (global::Com.Renrino.Capture.Camera.CameraHelper.CameraError p0);
		
	}
}
