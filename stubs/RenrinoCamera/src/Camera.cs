/*
 * Stand-in for the phone's camera with the reader SDK reading barcodes in what it sees: the device behind
 * the SDK's DMSDetectorView. Scan(text) is the camera seeing a barcode that holds the text. The reader tells
 * its symbology from the text's form, as a camera tells it from the bars: 13 digits are an EAN-13, 8 digits
 * an EAN-8, 12 digits a UPC-A, a text of several lines or of key=value pairs a QR code, and any other text
 * a Code 128. Each started view whose symbology mask holds that symbology gets a reader result for the frame,
 * whose payload has the text as its representation for the symbology, and hands it to the result listener
 * that was given to its Initialize. Fail(description) is the camera failing: each started view reports
 * DISError.ErrorCamera with the description to its error listener.
 */
using System.Linq;
using System.Numerics;
using System.Threading;
using Com.Renrino.Dis;
using Com.Renrino.Dms.Payload;
using Com.Renrino.Dms.Readers;

namespace RenrinoCamera
{
    public static class Camera
    {
        private static int _frameNumber;

        /// <summary>The camera sees a barcode holding the text.</summary>
        /// <returns>Whether a started view read it.</returns>
        public static bool Scan(string text)
        {
            Read(text, out BaseReader.ImageSymbology symbology, out Payload.BasicRepresentation representation);
            bool read = false;
            foreach (DMSDetectorView view in DMSDetectorView.Started.Where(v => (v.SymbologyMask & symbology.Bit) != 0))
            {
                int symbologiesProcessed = BitOperations.PopCount((uint)view.SymbologyMask);
                using (var result = new ReaderResult(Interlocked.Increment(ref _frameNumber), new DecodedPayload(symbology, representation, text), symbologiesProcessed))
                {
                    view.OnImageResult(result);
                }
                read = true;
            }
            return read;
        }

        /// <summary>The camera fails.</summary>
        public static void Fail(string description)
        {
            foreach (DMSDetectorView view in DMSDetectorView.Started)
                view.OnError(DMSDetectorView.DISError.ErrorCamera, description);
        }

        private static void Read(string text, out BaseReader.ImageSymbology symbology, out Payload.BasicRepresentation representation)
        {
            bool digits = text.All(char.IsAsciiDigit);
            if (digits && text.Length == 13)
            {
                symbology = BaseReader.ImageSymbology.Image1DEAN13;
                representation = Payload.BasicRepresentation.Ean13;
            }
            else if (digits && text.Length == 8)
            {
                symbology = BaseReader.ImageSymbology.Image1DEAN8;
                representation = Payload.BasicRepresentation.Ean8;
            }
            else if (digits && text.Length == 12)
            {
                symbology = BaseReader.ImageSymbology.Image1DUPCA;
                representation = Payload.BasicRepresentation.UpcA;
            }
            else if (text.Contains('\n') || text.Contains('='))
            {
                symbology = BaseReader.ImageSymbology.ImageQRCode;
                representation = Payload.BasicRepresentation.QRCode;
            }
            else
            {
                symbology = BaseReader.ImageSymbology.Image1DCode128;
                representation = Payload.BasicRepresentation.Code128;
            }
        }
    }
}
