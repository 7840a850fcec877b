/*
 * Delegate for the audio result callback, mapping a reader result to a Payload list.
 */
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Renrino.Dis.Interfaces {
	public delegate global::System.Collections.Generic.IList<global::Com.Renrino.Dms.Payload.Payload> DISResultOnAudioResultHandler (global::Com.Renrino.Dms.Readers.IReaderResult p0);
}
