using Velrenia.Barcodes.Aim;
using Xunit;

namespace Velrenia.Tests.Foundation
{
    public class AimBarcodeTests
    {
        [Fact]
        public void A_prefixed_scan_is_split_into_symbology_modifier_and_data()
        {
            AimBarcode barcode = "]C1010401234567890";

            Assert.Equal(AimSymbology.Code128, barcode.Symbology);
            Assert.Equal('1', barcode.Modifier);
            Assert.Equal("010401234567890", barcode.BarcodeString);
        }

        [Fact]
        public void Plain_text_becomes_an_other_barcode_and_empty_text_no_data()
        {
            AimBarcode plain = "4000001";
            AimBarcode empty = "";

            Assert.Equal(AimSymbology.OtherBarcode, plain.Symbology);
            Assert.Equal("]X04000001", plain.AimString);
            Assert.Equal(AimSymbology.NoBarcodeData, empty.Symbology);
        }

        [Fact]
        public void Built_and_parsed_forms_are_equal()
        {
            Assert.True(new AimBarcode(AimSymbology.EAN, '0', "4000001") == "]E04000001");
            Assert.False(new AimBarcode(AimSymbology.EAN, '4', "4000001") == "]E04000001");
        }
    }
}
