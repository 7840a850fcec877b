/*
 * Describes what a reader returns for a frame: the frame number, the image frame, payload lists,
 * per-payload metadata lists and a count of symbologies processed. Each getter is tied to a Java
 * getter by name and JNI signature. Java List and Map results appear as IList and IDictionary.
 */
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Renrino.Dms.Readers
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.renrino.dms.readers']/class[@name='ReaderResult']"
	[Register ("com/renrino/dms/readers/ReaderResult", "", "Com.Renrino.Dms.Readers.IReaderResultInvoker")]
	public interface IReaderResult : global::Android.Runtime.IJavaObject {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.readers']/class[@name='ReaderResult']/method[@name='getFrameNumber' and count(parameter)=0]"
		int FrameNumber {
			// Bound to getFrameNumber with signature ()I, a 32-bit Java int. The part after the
			// colon names the handler and invoker type used when a managed class implements this
			// interface.
			[Register ("getFrameNumber", "()I", "GetGetFrameNumberHandler:Com.Renrino.Dms.Readers.IReaderResultInvoker, VelneVio")] get;
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.readers']/class[@name='ReaderResult']/method[@name='getImageFrame' and count(parameter)=0]"
		global::Com.Renrino.Dms.Readers.ImageFrame ImageFrame {
			// The object signature means a Java reference comes back, and that reference can be
			// null.
			[Register ("getImageFrame", "()Lcom/renrino/dms/readers/ImageFrame;", "GetGetImageFrameHandler:Com.Renrino.Dms.Readers.IReaderResultInvoker, VelneVio")] get;
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.readers']/class[@name='ReaderResult']/method[@name='getMetadataForAllPayloads' and count(parameter)=0]"
		global::System.Collections.Generic.IDictionary<global::Com.Renrino.Dms.Payload.Payload, global::System.Collections.Generic.IList<global::Com.Renrino.Dms.Readers.DataDictionary>> MetadataForAllPayloads {
			// The Java Map is keyed by Payload, and each key carries a list of DataDictionary
			// entries. GetMetadata returns the same kind of list for a single Payload.
			[Register ("getMetadataForAllPayloads", "()Ljava/util/Map;", "GetGetMetadataForAllPayloadsHandler:Com.Renrino.Dms.Readers.IReaderResultInvoker, VelneVio")] get;
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.readers']/class[@name='ReaderResult']/method[@name='getNewPayloads' and count(parameter)=0]"
		global::System.Collections.Generic.IList<global::Com.Renrino.Dms.Payload.Payload> NewPayloads {
			// NewPayloads and Payloads share the same list signature and element type, so they
			// differ only in which Java getter they call.
			[Register ("getNewPayloads", "()Ljava/util/List;", "GetGetNewPayloadsHandler:Com.Renrino.Dms.Readers.IReaderResultInvoker, VelneVio")] get;
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.readers']/class[@name='ReaderResult']/method[@name='getPayloads' and count(parameter)=0]"
		global::System.Collections.Generic.IList<global::Com.Renrino.Dms.Payload.Payload> Payloads {
			[Register ("getPayloads", "()Ljava/util/List;", "GetGetPayloadsHandler:Com.Renrino.Dms.Readers.IReaderResultInvoker, VelneVio")] get;
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.readers']/class[@name='ReaderResult']/method[@name='getSymbologiesProcessed' and count(parameter)=0]"
		int SymbologiesProcessed {
			[Register ("getSymbologiesProcessed", "()I", "GetGetSymbologiesProcessedHandler:Com.Renrino.Dms.Readers.IReaderResultInvoker, VelneVio")] get;
		}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.readers']/class[@name='ReaderResult']/method[@name='getMetadata' and count(parameter)=1 and parameter[1][@type='com.renrino.dms.payload.Payload']]"
		[Register ("getMetadata", "(Lcom/renrino/dms/payload/Payload;)Ljava/util/List;", "GetGetMetadata_Lcom_velnevio_payload_Payload_Handler:Com.Renrino.Dms.Readers.IReaderResultInvoker, VelneVio")]
		global::System.Collections.Generic.IList<global::Com.Renrino.Dms.Readers.DataDictionary> GetMetadata (global::Com.Renrino.Dms.Payload.Payload p0);
		
	}
}
