using System.IO;
using System.Text;
using Velrenia.DTO;
using Velrenia.Selfscan.DTO;
using Velrenia.Serialization.Json;
using Xunit;

namespace Velrenia.Tests.Foundation
{
    public class TicketDeltaTests
    {
        static TicketDTO Ticket(string version, params string[] barcodes)
        {
            var entries = new ScanEntryDTO[barcodes.Length];
            for (var i = 0; i < barcodes.Length; i++)
            {
                entries[i] = new ScanEntryDTO { Id = "e" + i, Barcode = barcodes[i], Quantity = 1 };
            }
            return new TicketDTO { Id = "T1", Version = version, ScanEntries = entries };
        }

        [Fact]
        public void A_delta_sent_as_json_rebuilds_the_server_ticket()
        {
            var before = Ticket("1", "4000001", "4000002");
            var after = Ticket("2", "4000001", "4000002", "4000003");
            after.ScanEntries[1].Quantity = 3;

            var delta = DtoMapper.GetDelta(before, after);
            Assert.Null(delta.ScanEntries[0]);

            var serializer = new JsonSerializer();
            var received = serializer.Deserialize<TicketDTO>(new MemoryStream(serializer.Serialize(delta)));
            var rebuilt = DtoMapper.ApplyDelta(before, received);

            Assert.Equal("2", rebuilt.Version);
            Assert.Equal(new[] { "4000001", "4000002", "4000003" }, System.Array.ConvertAll(rebuilt.ScanEntries, e => e.Barcode));
            Assert.Equal(3, rebuilt.ScanEntries[1].Quantity);
        }

        [Fact]
        public void A_removed_entry_shortens_the_rebuilt_ticket()
        {
            var before = Ticket("1", "4000001", "4000002");
            var after = Ticket("2", "4000001");

            var rebuilt = DtoMapper.ApplyDelta(before, DtoMapper.GetDelta(before, after));

            Assert.Single(rebuilt.ScanEntries);
            Assert.Equal("4000001", rebuilt.ScanEntries[0].Barcode);
        }

        [Fact]
        public void An_unchanged_ticket_comes_back_whole()
        {
            var before = Ticket("1", "4000001");
            var after = Ticket("1", "4000001");

            Assert.Same(after, DtoMapper.GetDelta(before, after));
        }

        [Fact]
        public void Json_null_body_reads_as_no_value()
        {
            var serializer = new JsonSerializer();
            Assert.Null(serializer.Deserialize<TicketDTO>(new MemoryStream(Encoding.UTF8.GetBytes("null"))));
        }
    }
}
