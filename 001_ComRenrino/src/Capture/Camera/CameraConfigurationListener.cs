using System;
using Android.Runtime;

namespace Com.Renrino.Capture.Camera
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraConfigurationListener']"
	[Register ("com/renrino/capture/camera/CameraConfigurationListener", "", "Com.Renrino.Capture.Camera.ICameraConfigurationListenerInvoker")]
	public interface ICameraConfigurationListener : global::Android.Runtime.IJavaObject {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraConfigurationListener']/method[@name='onConfigureCamera' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.Object']]"
		[Register ("onConfigureCamera", "(ILjava/lang/Object;)Ljava/lang/Object;", "GetOnConfigureCamera_ILjava_lang_Object_Handler:Com.Renrino.Capture.Camera.ICameraConfigurationListenerInvoker, VelneVio")]
		global::Java.Lang.Object OnConfigureCamera (int p0, global::Java.Lang.Object p1);
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.capture.camera']/class[@name='CameraConfigurationListener']/method[@name='onConfigureResolution' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("onConfigureResolution", "(I)Landroid/graphics/Point;", "GetOnConfigureResolution_IHandler:Com.Renrino.Capture.Camera.ICameraConfigurationListenerInvoker, VelneVio")]
		global::Android.Graphics.Point OnConfigureResolution (int p0);
		
	}
}
