using System.Collections.Generic;
using Android.Runtime;

namespace Com.Renrino.Dis.Interfaces
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.renrino.dis.interfaces']/class[@name='DISResultListener']"
	[Register ("com/renrino/dis/interfaces/DISResultListener", "", "Com.Renrino.Dis.Interfaces.IDISResultListenerInvoker")]
	public interface IDISResultListener : global::Android.Runtime.IJavaObject {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dis.interfaces']/class[@name='DISResultListener']/method[@name='onAudioResult' and count(parameter)=1 and parameter[1][@type='com.renrino.dms.readers.ReaderResult']]"
		[Register ("onAudioResult", "(Lcom/renrino/dms/readers/ReaderResult;)Ljava/util/List;", "GetOnAudioResult_Lcom_velnevio_readers_ReaderResult_Handler:Com.Renrino.Dis.Interfaces.IDISResultListenerInvoker, VelneVio")]
		global::System.Collections.Generic.IList<global::Com.Renrino.Dms.Payload.Payload> OnAudioResult (global::Com.Renrino.Dms.Readers.IReaderResult p0);
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dis.interfaces']/class[@name='DISResultListener']/method[@name='onImageResult' and count(parameter)=1 and parameter[1][@type='com.renrino.dms.readers.ReaderResult']]"
		[Register ("onImageResult", "(Lcom/renrino/dms/readers/ReaderResult;)Ljava/util/List;", "GetOnImageResult_Lcom_velnevio_readers_ReaderResult_Handler:Com.Renrino.Dis.Interfaces.IDISResultListenerInvoker, VelneVio")]
		global::System.Collections.Generic.IList<global::Com.Renrino.Dms.Payload.Payload> OnImageResult (global::Com.Renrino.Dms.Readers.IReaderResult p0);
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dis.interfaces']/class[@name='DISResultListener']/method[@name='onResolved' and count(parameter)=1 and parameter[1][@type='com.renrino.dms.resolver.ResolvedContent']]"
		[Register ("onResolved", "(Lcom/renrino/dms/resolver/ResolvedContent;)V", "GetOnResolved_Lcom_velnevio_resolver_ResolvedContent_Handler:Com.Renrino.Dis.Interfaces.IDISResultListenerInvoker, VelneVio")]
		void OnResolved (global::Com.Renrino.Dms.Resolver.ResolvedContent p0);
		
	}
}
