using Android.Runtime;

namespace Com.Renrino.Dms.Readers
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.renrino.dms.readers']/class[@name='ResultListener']"
	[Register ("com/renrino/dms/readers/ResultListener", "", "Com.Renrino.Dms.Readers.IResultListenerInvoker")]
	public interface IResultListener : global::Android.Runtime.IJavaObject {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.readers']/class[@name='ResultListener']/method[@name='onError' and count(parameter)=2 and parameter[1][@type='com.renrino.dms.readers.BaseReader.ReaderError'] and parameter[2][@type='com.renrino.dms.readers.BaseReader.ResultType']]"
		[Register ("onError", "(Lcom/renrino/dms/readers/BaseReader$ReaderError;Lcom/renrino/dms/readers/BaseReader$ResultType;)V", "GetOnError_Lcom_velnevio_readers_BaseReader_ReaderError_Lcom_velnevio_readers_BaseReader_ResultType_Handler:Com.Renrino.Dms.Readers.IResultListenerInvoker, VelneVio")]
		void OnError (global::Com.Renrino.Dms.Readers.BaseReader.ReaderError p0, global::Com.Renrino.Dms.Readers.BaseReader.ResultType p1);
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.readers']/class[@name='ResultListener']/method[@name='onReaderResult' and count(parameter)=2 and parameter[1][@type='com.renrino.dms.readers.ReaderResult'] and parameter[2][@type='com.renrino.dms.readers.BaseReader.ResultType']]"
		[Register ("onReaderResult", "(Lcom/renrino/dms/readers/ReaderResult;Lcom/renrino/dms/readers/BaseReader$ResultType;)V", "GetOnReaderResult_Lcom_velnevio_readers_ReaderResult_Lcom_velnevio_readers_BaseReader_ResultType_Handler:Com.Renrino.Dms.Readers.IResultListenerInvoker, VelneVio")]
		void OnReaderResult (global::Com.Renrino.Dms.Readers.IReaderResult p0, global::Com.Renrino.Dms.Readers.BaseReader.ResultType p1);
		
	}
}
