using System;
using System.Collections.Generic;
using Com.Renrino.Dis;
using RenrinoCamera;
using Velrenia.BarcodeParser.Barcodes;
using Velrenia.BarcodeParser.Selfscan;
using Velrenia.BarcodeScanner.Renrino;
using Velrenia.Logging;
using Xunit;
using SelfscanBarcode = Velrenia.Selfscan.Barcodes.Barcode;

namespace Velrenia.Tests.Scanner
{
    public class RenrinoScannerTests : IDisposable
    {
        private readonly RenrinoBarcodeScanner _scanner = new RenrinoBarcodeScanner();

        // As 023's Setup and scanner dialog wire it, with a parser of 007 that knows no formats
        public RenrinoScannerTests()
        {
            _scanner.InitializeBarcodeParser(BarcodeParserFactory.Create(new Velrenia.Selfscan.Barcodes.BarcodeParser(), new ConsoleLogWriter(),
                new Dictionary<Type, Func<BarcodeData, SelfscanBarcode, Barcode>>(), (data, barcode) => new Scanned(data)));
            _scanner.Connect(new DMSDetectorView(null));
        }

        public void Dispose()
        {
            _scanner.Disconnect();
        }

        [Theory]
        [InlineData("4012345678901", "]E04012345678901")]
        [InlineData("ServerUri=http://127.0.0.1:5080/SelfscanEnginePlugin\nStoreNumber=1", "]Q0ServerUri=http://127.0.0.1:5080/SelfscanEnginePlugin\nStoreNumber=1")]
        [InlineData("END-OF-TRIP", "]C1END-OF-TRIP")]
        public void A_scan_of_the_camera_reaches_BarcodeScanned_as_an_aim_barcode(string text, string aim)
        {
            Barcode scanned = null;
            _scanner.BarcodeScanned += (sender, e) => scanned = e.Barcode;
            _scanner.StartScanning();

            Assert.True(Camera.Scan(text));
            Assert.Equal(aim, scanned.AimString);
            Assert.Equal(text, scanned.BarcodeString);
        }

        [Fact]
        public void A_stopped_scanner_ignores_the_camera()
        {
            bool scanned = false;
            _scanner.BarcodeScanned += (sender, e) => scanned = true;
            _scanner.StartScanning();
            _scanner.StopScanning();

            Assert.False(Camera.Scan("4012345678901"));
            Assert.False(scanned);
        }

        [Fact]
        public void A_camera_error_reaches_ErrorReceived()
        {
            ErrorReceivedEventArgs error = null;
            _scanner.ErrorReceived += (sender, e) => error = e;
            _scanner.StartScanning();

            Camera.Fail("lens covered");

            Assert.Equal("Error_Camera", error.Code);
            Assert.Equal("lens covered", error.Description);
        }

        private sealed class Scanned : Barcode
        {
            public Scanned(BarcodeData data) : base(data.OriginalString, data.BarcodeString, data.AimString) { }
        }
    }
}
