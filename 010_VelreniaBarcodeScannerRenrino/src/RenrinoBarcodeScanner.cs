/*
 * Adapts a detector view to the scanner interface by registering itself as both result and error
 * listener. It turns the first decoded image payload into an AIM barcode, runs it through the
 * injected parser and raises BarcodeScanned with the result. Callers must supply a parser through
 * InitializeBarcodeParser and a view through Connect before StartScanning, and StopScanning and
 * Disconnect also need a connected view. The _isActive flag, set from the view's Start result and
 * cleared by StopScanning, decides whether image results are forwarded. Detector errors are passed
 * on as ErrorReceived events, with the error code turned into text.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Android.App;
using Com.Renrino.Dis;
using Com.Renrino.Dis.Interfaces;
using Com.Renrino.Dms.Payload;
using Com.Renrino.Dms.Readers;
using Com.Renrino.Dms.Resolver;
using Velrenia.Barcodes.Aim;
using Velrenia.BarcodeParser;
using Velrenia.BarcodeParser.Barcodes;
using System.Collections;
using Com.Renrino.Dms;

namespace Velrenia.BarcodeScanner.Renrino
{
    public class RenrinoBarcodeScanner : Activity, IRenrinoBarcodeScanner, IDISResultListener, IDISErrorListener
    {
        private const string BarcodeScannerName = "Renrino";
        private IBarcodeParser _barcodeParser;
        private DMSDetectorView _detectorView;
        /// <summary>
        /// OnImageResult drops every result while this is false, so results only flow between a
        /// successful Start and StopScanning.
        /// </summary>
        private bool _isActive;
        /// <summary>
        /// Built once in the constructor and passed to the view on every Connect.
        /// </summary>
        private readonly int _supportedSymbologies;

        public event EventHandler<BarcodeScannedEventArgs> BarcodeScanned;
        public event EventHandler<ErrorReceivedEventArgs> ErrorReceived;

        public RenrinoBarcodeScanner()
        {
            // Combines the twelve listed symbologies into one integer mask. Each of them has its
            // own branch in getBarcodeString, which is what produces the barcode text.
            _supportedSymbologies = BaseReader.BuildSymbologyMask(new BaseReader.ISymbology[]
            {
                BaseReader.ImageSymbology.ImageRenrino,
                BaseReader.ImageSymbology.Image1DUPCA,
                BaseReader.ImageSymbology.Image1DUPCE,
                BaseReader.ImageSymbology.Image1DEAN13,
                BaseReader.ImageSymbology.Image1DEAN8,
                BaseReader.ImageSymbology.Image1DCode39,
                BaseReader.ImageSymbology.Image1DCode128,
                BaseReader.ImageSymbology.Image1DDataBar,
                BaseReader.ImageSymbology.Image1DDataBarExpanded,
                BaseReader.ImageSymbology.ImageQRCode,
                BaseReader.ImageSymbology.Image1DITFGTIN14,
                BaseReader.ImageSymbology.Image1DITFVariable
            });
        }

        /// <summary>
        /// A later call replaces the previous parser. StartScanning refuses to run until a parser
        /// has been set here.
        /// </summary>
        public void InitializeBarcodeParser(IBarcodeParser barcodeParser)
        {
            ParameterCheck.CheckNotNull(barcodeParser, nameof(barcodeParser));
            _barcodeParser = barcodeParser;
        }

        public BarcodeScannerInformation GetBarcodeScannerInformation()
        {
            var version = Assembly.GetExecutingAssembly().GetName().Version.ToString(4);
            return new BarcodeScannerInformation(BarcodeScannerName, version);
        }

        public void Connect(DMSDetectorView detectorView)
        {
            // A null view is rejected before any field changes, so an earlier connection stays in
            // place.
            _detectorView = detectorView ?? throw new ArgumentNullException(nameof(detectorView));
            ReaderOptions options = new ReaderOptions();

            // This instance is passed twice, once as the result listener and once as the error
            // listener, so OnImageResult and OnError receive the view's callbacks. The reader
            // options are left at their defaults.
            _detectorView.Initialize(_supportedSymbologies, options, this, this);
            _detectorView.SetImageOnly(true);
        }

        public void Disconnect()
        {
            if (_detectorView == null)
            {
                throw new BarcodeScannerException("Please initialize the Renrino barcode scanner first!");
            }

            // The view is stopped before it is uninitialized. Clearing the field afterwards makes
            // StartScanning, StopScanning and Disconnect throw until Connect is called again.
            _detectorView.Stop();
            _detectorView.Uninitialize();
            _detectorView = null;
        }

        public void OnError(DMSDetectorView.DISError errorCode, string description)
        {
            // The enum code is turned into text with ToString. If no handler is attached, the
            // error is dropped.
            ErrorReceived?.Invoke(this, new ErrorReceivedEventArgs(errorCode.ToString(), description));
        }

        /// <summary>
        /// Required by the listener interface; the resolved content is ignored.
        /// </summary>
        public void OnResolved(ResolvedContent resolvedContent)
        {
            // Do nothing
        }

        /// <summary>
        /// For example, Image1DCode128 with "ABC" becomes Code128 with modifier '1', while
        /// Image1DEAN8 becomes EAN with modifier '0'.
        /// </summary>
        private static AimBarcode CreateAimBarcode(BaseReader.ImageSymbology symbology, string readString)
        {
            var aimSymbology = AimConverter.ConvertSymbologyToAimSymbology(symbology);
            var modifier = AimConverter.GetModifier(aimSymbology);
            return new AimBarcode(aimSymbology, modifier, readString);
        }

        public void StopScanning()
        {
            if (_detectorView == null)
            {
                throw new BarcodeScannerException("Please initialize the Renrino barcode scanner first!");
            }

            // Clearing the flag makes OnImageResult ignore any result that still arrives after the
            // stop.
            _detectorView.Stop();
            _isActive = false;
        }

        public void StartScanning()
        {
            if (_detectorView == null)
            {
                throw new BarcodeScannerException("Please initialize the Renrino barcode scanner first!");
            }

            // Both preconditions are checked before Start is called, so a failed check leaves the
            // view untouched.
            if (_barcodeParser == null)
            {
                throw new BarcodeScannerException("Please initialize the barcode parser first!");
            }

            // The flag takes Start's return value, so if the view does not start, image results
            // stay ignored.
            _isActive = _detectorView.Start();
        }

        /// <summary>
        /// Audio results are not processed and no payloads are handed back.
        /// </summary>
        public IList<Payload> OnAudioResult(IReaderResult p0)
        {
            return null;
        }

        public IList<Payload> OnImageResult(IReaderResult p0)
        {
            // Only the first payload of a result is used. Results are skipped when scanning is
            // inactive or when the payload list is null or empty.
            if (_isActive && p0.Payloads != null && p0.Payloads.Count > 0)
            {
                Payload payload = p0.Payloads[0];
                var barcodeString = getBarcodeString(payload);

                // The as-cast yields null when the payload's symbology is not an ImageSymbology,
                // and that null is what the converter then receives.
                AimBarcode aimBarcode = CreateAimBarcode(payload.Symbology as BaseReader.ImageSymbology, barcodeString);

                BarcodeData barcodeData = new BarcodeData(aimBarcode.AimString, aimBarcode.BarcodeString, aimBarcode.OriginalString);
                // _barcodeParser cannot be null here: _isActive only becomes true through
                // StartScanning, which checks the parser, and InitializeBarcodeParser rejects
                // null.
                Barcode barcode = _barcodeParser.Parse(barcodeData);

                BarcodeScanned?.Invoke(this, new BarcodeScannedEventArgs(barcode));
            }
            // Returns null in every case, whether or not a barcode was raised.
            return null;
        }

        /// <summary>
        /// Picks the text representation that matches the payload's symbology and converts it to a
        /// string.
        /// </summary>
        private string getBarcodeString(Payload payload)
        {
            Object value = null;

            // For ImageRenrino payloads the available representations are tried in a fixed
            // priority: EAN-13, UPC-A, UPC-E, EAN-8, Code39, Code128, DataBar, then GTIN-14. The
            // first one present wins.
            if (payload.Symbology == BaseReader.ImageSymbology.ImageRenrino)
            {
                if (payload.AllRepresentations.ContainsKey(Payload.BasicRepresentation.Ean13))
                {
                    value = payload.GetRepresentation(Payload.BasicRepresentation.Ean13);
                }
                else if (payload.AllRepresentations.ContainsKey(Payload.BasicRepresentation.UpcA))
                {
                    value = payload.GetRepresentation(Payload.BasicRepresentation.UpcA);
                }
                else if (payload.AllRepresentations.ContainsKey(Payload.BasicRepresentation.UpcE))
                {
                    value = payload.GetRepresentation(Payload.BasicRepresentation.UpcE);
                }
                else if (payload.AllRepresentations.ContainsKey(Payload.BasicRepresentation.Ean8))
                {
                    value = payload.GetRepresentation(Payload.BasicRepresentation.Ean8);
                }
                else if (payload.AllRepresentations.ContainsKey(Payload.BasicRepresentation.Code39))
                {
                    value = payload.GetRepresentation(Payload.BasicRepresentation.Code39);
                }
                else if (payload.AllRepresentations.ContainsKey(Payload.BasicRepresentation.Code128))
                {
                    value = payload.GetRepresentation(Payload.BasicRepresentation.Code128);
                }
                else if (payload.AllRepresentations.ContainsKey(Payload.BasicRepresentation.DataBar))
                {
                    value = payload.GetRepresentation(Payload.BasicRepresentation.DataBar);
                }
                else if (payload.AllRepresentations.ContainsKey(Payload.BasicRepresentation.Gtin14))
                {
                    value = payload.GetRepresentation(Payload.BasicRepresentation.Gtin14);
                }
            }

            else if (payload.Symbology == BaseReader.ImageSymbology.ImageQRCode)
            {
                value = payload.GetRepresentation(Payload.BasicRepresentation.QRCode);
            }

            else if (payload.Symbology == BaseReader.ImageSymbology.Image1DUPCA)
            {
                value = payload.GetRepresentation(Payload.BasicRepresentation.UpcA);
            }

            else if (payload.Symbology == BaseReader.ImageSymbology.Image1DUPCE)
            {
                value = payload.GetRepresentation(Payload.BasicRepresentation.UpcE);
            }

            else if (payload.Symbology == BaseReader.ImageSymbology.Image1DEAN13)
            {
                value = payload.GetRepresentation(Payload.BasicRepresentation.Ean13);
            }

            else if (payload.Symbology == BaseReader.ImageSymbology.Image1DEAN8)
            {
                value = payload.GetRepresentation(Payload.BasicRepresentation.Ean8);
            }

            else if (payload.Symbology == BaseReader.ImageSymbology.Image1DCode39)
            {
                value = payload.GetRepresentation(Payload.BasicRepresentation.Code39);
            }

            else if (payload.Symbology == BaseReader.ImageSymbology.Image1DCode128)
            {
                value = payload.GetRepresentation(Payload.BasicRepresentation.Code128);
            }

            else if (payload.Symbology == BaseReader.ImageSymbology.Image1DDataBar)
            {
                value = payload.GetRepresentation(Payload.BasicRepresentation.DataBar);
            }

            else if (payload.Symbology == BaseReader.ImageSymbology.Image1DDataBarExpanded)
            {
                // DataBar Expanded is read from the same DataBar representation as plain DataBar.
                value = payload.GetRepresentation(Payload.BasicRepresentation.DataBar);
            }

            else if (payload.Symbology == BaseReader.ImageSymbology.Image1DITFGTIN14)
            {
                // The GTIN-14 ITF type uses the Gtin14 representation, whereas variable-length ITF
                // below uses Itf.
                value = payload.GetRepresentation(Payload.BasicRepresentation.Gtin14);
            }

            else if (payload.Symbology == BaseReader.ImageSymbology.Image1DITFVariable)
            {
                value = payload.GetRepresentation(Payload.BasicRepresentation.Itf);
            }

            // An unlisted symbology, an ImageRenrino payload with none of the checked
            // representations, or a null representation all yield an empty string, so callers
            // never get null.
            if (value == null)
                return string.Empty;
            return value.ToString();
        }
    }
}
