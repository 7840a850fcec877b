using Velrenia.MyScan.Core.HistoricalBaskets;
using Velrenia.MyScan.Core.HistoricalBaskets.View;
using Xunit;

namespace Velrenia.Tests.Core
{
    public class HistoricalBasketViewTests
    {
        private static HistoricalBasketItem Item(string barcode, int quantity, int netPrice) =>
            new HistoricalBasketItem { Barcode = barcode, Quantity = quantity, NetPrice = netPrice };

        [Fact]
        public void The_compressed_view_joins_lines_of_one_barcode_and_keeps_the_totals()
        {
            var items = new[] { Item("4000001", 1, 150), Item("4000002", 2, 300), Item("4000001", 1, 150) };

            var compressed = new CompressedHistoricalBasketView(items);
            var uncompressed = new UncompressedHistoricalBasketView(items);

            Assert.Equal(2, compressed.TotalItems);
            Assert.Equal(3, uncompressed.TotalItems);
            Assert.Equal(4, compressed.TotalQuantity);
            Assert.Equal(uncompressed.TotalQuantity, compressed.TotalQuantity);
            Assert.Equal("600", compressed.TotalPrice);
            Assert.Equal(uncompressed.TotalPrice, compressed.TotalPrice);
        }
    }
}
