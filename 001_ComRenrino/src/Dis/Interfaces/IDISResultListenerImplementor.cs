/*
 * Adapts a Java result-listener interface to C# delegate fields. A Java peer is created through
 * JNI, and each callback forwards to its matching handler. The audio and image callbacks return
 * the handler's payload list, or null when no handler is set. The resolved callback raises an
 * event with the stored sender.
 */
using System;
using Android.Runtime;
using System.Collections.Generic;
using Com.Renrino.Dms.Readers;
using Com.Renrino.Dms.Payload;
using Com.Renrino.Dms.Resolver;

namespace Com.Renrino.Dis.Interfaces
{
	[global::Android.Runtime.Register ("mono/com/renrino/dis/interfaces/DISResultListenerImplementor")]
	internal sealed class IDISResultListenerImplementor : global::Java.Lang.Object, global::Com.Renrino.Dis.Interfaces.IDISResultListener {

		/// <summary>
		/// Passed as the event source whenever OnResolvedHandler is raised.
		/// </summary>
		object sender;

		public IDISResultListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/renrino/dis/interfaces/DISResultListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			// Completes the Java-side construction begun in the base call, using the same
			// no-argument signature.
			global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
			this.sender = sender;
		}

		public DISResultOnAudioResultHandler OnAudioResultHandler;
		public DISResultOnImageResultHandler OnImageResultHandler;

		public global::System.Collections.Generic.IList<global::Com.Renrino.Dms.Payload.Payload> OnAudioResult (global::Com.Renrino.Dms.Readers.IReaderResult p0)
		{
			// Reading the field once into a local means a handler cleared between the null check
			// and the call cannot be invoked as null.
			var __h = OnAudioResultHandler;
			return __h != null ? __h (p0) : null;
		}

		public global::System.Collections.Generic.IList<global::Com.Renrino.Dms.Payload.Payload> OnImageResult (global::Com.Renrino.Dms.Readers.IReaderResult p0)
		{
			var __h = OnImageResultHandler;
			return __h != null ? __h (p0) : null;
		}

		public EventHandler<ResolvedEventArgs> OnResolvedHandler;
		public void OnResolved (global::Com.Renrino.Dms.Resolver.ResolvedContent p0)
		{
			var __h = OnResolvedHandler;
			if (__h != null)
				__h (sender, new ResolvedEventArgs (p0));
		}

		/// <summary>
		/// True only when all three handlers are null.
		/// </summary>
		internal static bool __IsEmpty (IDISResultListenerImplementor value)
		{
			return value.OnAudioResultHandler == null && value.OnImageResultHandler == null && value.OnResolvedHandler == null;
		}
	}
}
