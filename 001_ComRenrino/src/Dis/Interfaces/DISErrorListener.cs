using System;
using Android.Runtime;

namespace Com.Renrino.Dis.Interfaces
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.renrino.dis.interfaces']/class[@name='DISErrorListener']"
	[Register ("com/renrino/dis/interfaces/DISErrorListener", "", "Com.Renrino.Dis.Interfaces.IDISErrorListenerInvoker")]
	public interface IDISErrorListener : global::Android.Runtime.IJavaObject {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dis.interfaces']/class[@name='DISErrorListener']/method[@name='onError' and count(parameter)=2 and parameter[1][@type='com.renrino.dis.DMSDetectorView.DISError'] and parameter[2][@type='java.lang.String']]"
		[Register ("onError", "(Lcom/renrino/dis/DMSDetectorView$DISError;Ljava/lang/String;)V", "GetOnError_Lcom_renrino_dis_DMSDetectorView_DISError_Ljava_lang_String_Handler:Com.Renrino.Dis.Interfaces.IDISErrorListenerInvoker, VelneVio")]
		void OnError (global::Com.Renrino.Dis.DMSDetectorView.DISError p0, string p1);
		
	}
}
