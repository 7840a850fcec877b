/*
 * Part of the stand-in for the camera with the reader SDK (see Camera.cs): the SDK's reader result for one
 * camera frame, holding the payload read in it. The device keeps no frame images and no payload metadata.
 */
using System.Collections.Generic;
using Com.Renrino.Dms.Readers;

namespace RenrinoCamera
{
    internal sealed class ReaderResult : Java.Lang.Object, IReaderResult
    {
        public ReaderResult(int frameNumber, Com.Renrino.Dms.Payload.Payload payload, int symbologiesProcessed)
        {
            FrameNumber = frameNumber;
            Payloads = new List<Com.Renrino.Dms.Payload.Payload> { payload };
            MetadataForAllPayloads = new Dictionary<Com.Renrino.Dms.Payload.Payload, IList<DataDictionary>> { { payload, new List<DataDictionary>() } };
            SymbologiesProcessed = symbologiesProcessed;
        }

        public int FrameNumber { get; }

        public ImageFrame ImageFrame
        {
            get { return null; }
        }

        public IDictionary<Com.Renrino.Dms.Payload.Payload, IList<DataDictionary>> MetadataForAllPayloads { get; }

        /// <summary>Each frame's payload is new: the camera sees one barcode a scan.</summary>
        public IList<Com.Renrino.Dms.Payload.Payload> NewPayloads
        {
            get { return Payloads; }
        }

        public IList<Com.Renrino.Dms.Payload.Payload> Payloads { get; }

        public int SymbologiesProcessed { get; }

        public IList<DataDictionary> GetMetadata(Com.Renrino.Dms.Payload.Payload p0)
        {
            return MetadataForAllPayloads.TryGetValue(p0, out IList<DataDictionary> metadata) ? metadata : null;
        }

        protected override void Dispose(bool disposing)
        {
            foreach (var payload in Payloads)
                payload.Dispose();
            base.Dispose(disposing);
        }
    }
}
