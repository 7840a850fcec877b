using System;
using System.Collections.Generic;
using Velrenia.BarcodeParser.Barcodes;
using Velrenia.BarcodeParser.Selfscan;
using Velrenia.Logging;
using Velrenia.Selfscan.Barcodes;
using Xunit;
using LegacyBarcode = Selfscan.Barcodes.Barcode;
using LegacyBarcodeParser = Selfscan.Barcodes.BarcodeParser;
using ScannedBarcode = Velrenia.BarcodeParser.Barcodes.Barcode;
using SelfscanBarcode = Velrenia.Selfscan.Barcodes.Barcode;

namespace Velrenia.Tests.Barcodes
{
    public class SelfscanBarcodeTests
    {
        // A price label: range, fixed number, wildcard and price fields, the item code as referrer
        private const string PriceLabel = "2tqwwwwpppppc|t=1-3,q=7,w:ItemId=12??,p:Price[2]|2tqwwww00000c";

        [Fact]
        public void A_scanned_price_label_is_parsed_through_the_app_parser()
        {
            var formats = new Velrenia.Selfscan.Barcodes.BarcodeParser();
            formats.AddFormat<SelfscanBarcode>(PriceLabel);
            SelfscanBarcode parsed = null;
            var parser = BarcodeParserFactory.Create(formats, new ConsoleLogWriter(),
                new Dictionary<Type, Func<BarcodeData, SelfscanBarcode, ScannedBarcode>>(),
                (data, barcode) => { parsed = barcode; return new Scanned(data.BarcodeString); });

            parser.Parse(new BarcodeData("]E02171234012348", "2171234012348", "2171234012348"));

            Assert.Equal(12.34m, parsed["Price"].GetValueOrDefault(0m));
            Assert.Equal("1234", parsed["ItemId"].GetValueOrDefault(""));
            Assert.Equal("2171234000000", parsed.Referrer);
        }

        [Theory]
        [InlineData("2171234012349")] // check digit
        [InlineData("3171234012347")] // fixed mask digit
        [InlineData("2571234012346")] // range 1-3
        [InlineData("2181234012347")] // fixed number 7
        [InlineData("2171334012347")] // wildcard 12??
        public void A_scan_that_breaks_a_format_rule_is_not_matched(string scan)
        {
            var formats = new Velrenia.Selfscan.Barcodes.BarcodeParser();
            formats.AddFormat<SelfscanBarcode>(PriceLabel);

            Assert.False(formats.TryParse(scan, out SelfscanBarcode _));
        }

        [Fact]
        public void A_gs1_scan_is_split_into_its_application_identifiers()
        {
            var formats = new Velrenia.Selfscan.Barcodes.BarcodeParser();
            formats.AddFormat<SelfscanBarcode>("0iiiiiiiiiiiii|gs1:Weight,gs1(10):Batch");

            Assert.True(formats.TryParse("]C1" + "0104012345678901" + "3103001250" + "10ABC", out SelfscanBarcode barcode));
            Assert.Equal(1.25m, barcode["Weight"].GetValueOrDefault(0m));
            Assert.Equal("ABC", barcode["Batch"].GetValueOrDefault(""));
            Assert.Equal("04012345678901", barcode.Referrer);
        }

        [Fact]
        public void A_barcode_string_is_generated_from_the_attributes()
        {
            var barcode = new SelfscanBarcode();
            barcode["Pos"].SetValue(42);

            Assert.True(new BarcodeFormat<SelfscanBarcode>("98ppppc|p:Pos").TryGenerateBarcodeString(barcode, out string generated));
            Assert.Equal("9800427", generated);
        }

        [Fact]
        public void The_legacy_parser_fills_the_barcode_field_properties()
        {
            var formats = new LegacyBarcodeParser();
            formats.AddFormat<LegacyPriceLabel>(PriceLabel);

            Assert.True(formats.TryParse("2171234012348", out LegacyPriceLabel label));
            Assert.Equal(12.34m, label.Price);
            Assert.Equal(1234, label.Item);
            Assert.Equal("2171234000000", label.Referrer);
        }

        private sealed class Scanned : ScannedBarcode
        {
            public Scanned(string barcode) : base(barcode, barcode, barcode) { }
        }

        private sealed class LegacyPriceLabel : LegacyBarcode
        {
            [global::Selfscan.Barcodes.BarcodeField]
            public decimal? Price { get; set; }

            [global::Selfscan.Barcodes.BarcodeField("ItemId")]
            public int Item { get; set; }
        }
    }
}
