using System;
using System.Linq;
using Velrenia.Barcodes.Aim;
using Velrenia.Rest.Factory;
using Velrenia.Rest.Rest.Factory;
using Velrenia.Selfscan;
using Velrenia.Selfscan.Processing;
using Velrenia.Selfscan.View;
using Velrenia.Tests.Rest;
using Xunit;

namespace Velrenia.Tests.Tickets
{
    /// <summary>
    /// A trip through 035's processor, as the app builds it, against the store server stand-in.
    /// </summary>
    [Collection(SelfscanServerCollection.Name)]
    public class TicketEngineTests
    {
        private const string Milk = "]E04000001000012";
        private const string Bread = "]E04000001000029";

        private readonly SelfscanServerFixture _server;

        public TicketEngineTests(SelfscanServerFixture server)
        {
            _server = server;
        }

        private ITicketProcessor CreateProcessor()
        {
            var restClient = RestClientFactory.Instance.GetRestClient(new RestClientSetting(RestClientMode.PureRest));
            return SelfscanEngineProcessorFactory.Create(new Uri(_server.PluginUri), restClient, null);
        }

        private Ticket StartTrip()
        {
            return Ticket.Create(new TicketMetaData("4711", "1", "en"), CreateProcessor());
        }

        [Fact]
        public void A_scanned_item_is_priced_from_the_store()
        {
            var ticket = StartTrip();

            var response = ticket.Add(new ScanEntry(Milk));

            Assert.Equal(TicketResult.Success, response.Result);
            var item = Assert.Single(ticket.Items);
            Assert.Equal("Milk 1 l", item.ShortDescription);
            Assert.Equal(1.09m, item.Price.NetPrice);
            Assert.Same(ticket[0], item.ScanEntry);
            Assert.Equal("Contains milk", response.AdditionalInfo.AllergyInformation);
        }

        [Fact]
        public void A_quantity_change_reprices_the_line()
        {
            var ticket = StartTrip();
            ticket.Add(new ScanEntry(Milk));

            var response = ticket.ModifyQuantity(ticket[0], 3);

            Assert.Equal(TicketResult.Success, response.Result);
            var line = Assert.Single(new TicketView(ticket, Compression.CompressMultipacks).Snapshot.DisplayItems);
            Assert.Equal(3, line.Quantity);
            Assert.Equal(3.27m, line.Price.NetPrice);
        }

        [Fact]
        public void A_removed_entry_leaves_the_ticket()
        {
            var ticket = StartTrip();
            ticket.Add(new ScanEntry(Milk));
            ticket.Add(new ScanEntry(Bread));

            var result = ticket.Remove(ticket[0]);

            Assert.Equal(TicketResult.Success, result);
            Assert.Equal("Rye bread", Assert.Single(ticket.Items).ShortDescription);
            Assert.Equal(Milk, Assert.Single(ticket.Data.RemovedEntries).Barcode.AimString);
        }

        [Fact]
        public void An_unknown_barcode_is_not_found_and_leaves_the_ticket_as_it_was()
        {
            var ticket = StartTrip();
            var version = ticket.Data.Version;

            var response = ticket.Add(new ScanEntry("]E04000009999994"));

            Assert.Equal(TicketResult.ItemNotFound, response.Result);
            Assert.Empty(ticket);
            Assert.Equal(version, ticket.Data.Version);
        }

        [Fact]
        public void An_item_that_needs_packaging_offers_its_packagings_and_takes_one()
        {
            var ticket = StartTrip();
            const string water = "]E04000001000067";

            var refused = ticket.Add(new ScanEntry(water));
            var crate = refused.AvailablePackagings.First(packaging => packaging.Type == PackagingType.Container);
            var response = ticket.Add(new ScanEntry(12, water, crate));

            Assert.Equal(TicketResult.PackagingRequired, refused.Result);
            Assert.Equal("Crate of 12", crate.ContainerDescriptions.First(description => description.Language == "en").Description);
            Assert.Equal(TicketResult.Success, response.Result);
            Assert.Equal("Crate deposit", Assert.Single(ticket.GetItems(ticket[0], ItemType.Container)).ShortDescription);
        }

        [Fact]
        public void A_change_on_an_old_version_is_made_after_a_synchronize()
        {
            var ticket = StartTrip();
            var otherHandset = Ticket.Continue(ticket.Data.Id, CreateProcessor());
            otherHandset.Add(new ScanEntry(Bread));

            var response = ticket.Add(new ScanEntry(Milk));

            Assert.Equal(TicketResult.Success, response.Result);
            Assert.Equal(new[] { "Milk 1 l", "Rye bread" }, ticket.Items.Select(item => item.ShortDescription).OrderBy(name => name));
        }
    }
}
