using Android.Runtime;

namespace Com.Renrino.Dms.Resolver
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.renrino.dms.resolver']/class[@name='ResolveListener']"
	[Register ("com/renrino/dms/resolver/ResolveListener", "", "Com.Renrino.Dms.Resolver.IResolveListenerInvoker")]
	public interface IResolveListener : global::Android.Runtime.IJavaObject {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.resolver']/class[@name='ResolveListener']/method[@name='onError' and count(parameter)=2 and parameter[1][@type='com.renrino.dms.payload.Payload'] and parameter[2][@type='com.renrino.dms.resolver.Resolver.ResolveError']]"
		[Register ("onError", "(Lcom/renrino/dms/payload/Payload;Lcom/renrino/dms/resolver/Resolver$ResolveError;)V", "GetOnError_Lcom_velnevio_payload_Payload_Lcom_velnevio_resolver_Resolver_ResolveError_Handler:Com.Renrino.Dms.Resolver.IResolveListenerInvoker, VelneVio")]
		void OnError (global::Com.Renrino.Dms.Payload.Payload p0, global::Com.Renrino.Dms.Resolver.Resolver.ResolveError p1);
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.renrino.dms.resolver']/class[@name='ResolveListener']/method[@name='onPayloadResolved' and count(parameter)=1 and parameter[1][@type='com.renrino.dms.resolver.ResolvedContent']]"
		[Register ("onPayloadResolved", "(Lcom/renrino/dms/resolver/ResolvedContent;)V", "GetOnPayloadResolved_Lcom_velnevio_resolver_ResolvedContent_Handler:Com.Renrino.Dms.Resolver.IResolveListenerInvoker, VelneVio")]
		void OnPayloadResolved (global::Com.Renrino.Dms.Resolver.ResolvedContent p0);
		
	}
}
