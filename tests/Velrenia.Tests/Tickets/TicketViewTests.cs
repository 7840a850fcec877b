using Velrenia.Barcodes.Aim;
using Velrenia.Selfscan;
using Velrenia.Selfscan.Attributes;
using Velrenia.Selfscan.DTO.Extensions;
using Velrenia.Selfscan.View;
using Xunit;

namespace Velrenia.Tests.Tickets
{
    /// <summary>
    /// The rules by which a ticket view refuses to change a line, on a ticket kept on the device.
    /// </summary>
    public class TicketViewTests
    {
        /// <summary>
        /// Scans the same item once per given attribute name, that attribute set to false.
        /// </summary>
        private static TicketView Scan(Compression compression, params string[] falseAttributes)
        {
            var ticket = Ticket.Create(new TicketMetaData("4711", "1", "en"), null);
            foreach (var name in falseAttributes)
            {
                var attributes = new AttributeCollection();
                attributes.SetValue(name, false);
                ticket.Add(new ScanEntry(1, new AimBarcode("]E04000001000012"), Packaging.None, attributes));
            }
            return new TicketView(ticket, compression);
        }

        [Fact]
        public void A_line_whose_item_may_not_be_removed_stays()
        {
            var view = Scan(Compression.None, AssortmentProcessorConstants.AttributeKeyAllowRemoval);

            Assert.Equal(TicketResult.RemovalNotAllowed, view.Remove(Assert.Single(view.Snapshot.DisplayItems)));
            Assert.Single(view.Ticket);
        }

        [Fact]
        public void A_combined_line_with_an_entry_that_may_not_be_multiplied_keeps_its_quantity()
        {
            var view = Scan(Compression.CombineItems, "Other", ResourceStringDecoder.DecodeString(-1348424745));
            var line = Assert.Single(view.Snapshot.DisplayItems);

            Assert.Equal(TicketResult.MultiplicationNotAllowed, view.ModifyQuantity(line, 3).Result);
            Assert.Equal(2, Assert.Single(view.Snapshot.DisplayItems).Quantity);
        }
    }
}
