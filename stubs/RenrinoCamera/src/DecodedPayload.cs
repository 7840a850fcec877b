/*
 * Part of the stand-in for the camera with the reader SDK (see Camera.cs): a payload that the reader decoded,
 * with its symbology and the text as its representation for that symbology.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Com.Renrino.Dms.Payload;
using Com.Renrino.Dms.Readers;

namespace RenrinoCamera
{
    internal sealed class DecodedPayload : Payload
    {
        private readonly Dictionary<IRepresentation, Java.Lang.Object> _representations;

        public DecodedPayload(BaseReader.ImageSymbology symbology, BasicRepresentation representation, string text)
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            Symbology = symbology;
            _representations = new Dictionary<IRepresentation, Java.Lang.Object> { { representation, text } };
        }

        public override BaseReader.ISymbology Symbology { get; }

        public override IDictionary<IRepresentation, Java.Lang.Object> AllRepresentations
        {
            get { return _representations; }
        }

        public override Java.Lang.Object GetRepresentation(IRepresentation p0)
        {
            return _representations.TryGetValue(p0, out Java.Lang.Object value) ? value : null;
        }

        protected override void Dispose(bool disposing)
        {
            foreach (var value in _representations.Values)
                value.Dispose();
            base.Dispose(disposing);
        }
    }
}
