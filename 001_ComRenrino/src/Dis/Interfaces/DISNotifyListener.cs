using Android.Runtime;

namespace Com.Renrino.Dis.Interfaces
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.renrino.dis.interfaces']/class[@name='DISNotifyListener']"
	[Register ("com/renrino/dis/interfaces/DISNotifyListener", "", "Com.Renrino.Dis.Interfaces.IDISNotifyListenerInvoker")]
	public interface IDISNotifyListener : global::Android.Runtime.IJavaObject {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dis.interfaces']/class[@name='DISNotifyListener']/method[@name='onCameraAvailable' and count(parameter)=0]"
		[Register ("onCameraAvailable", "()V", "GetOnCameraAvailableHandler:Com.Renrino.Dis.Interfaces.IDISNotifyListenerInvoker, VelneVio")]
		void OnCameraAvailable ();
		
	}
}
