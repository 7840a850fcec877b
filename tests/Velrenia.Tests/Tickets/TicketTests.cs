using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Selfscan;
using Selfscan.Attributes;
using Selfscan.Barcodes;
using Selfscan.DTO;
using Selfscan.Items;
using Selfscan.Promotions;
using Selfscan.Settings;
using Selfscan.Tickets;
using Selfscan.Tickets.Serialization.Text;
using Selfscan.Tickets.View;
using Selfscan.Tickets.Xml;
using Selfscan.Trip;
using Xunit;
using Item = Selfscan.Tickets.Xml.Item;

namespace Velrenia.Tests.Tickets
{
    public class TicketTests
    {
        private const string Cola = "4000000000013";
        private const string Soap = "4000000000020";
        private static readonly DateTime Scanned = new DateTime(2025, 5, 2, 10, 30, 0);

        // A store that knows a cola (2.50, 10% item discount, 0.25 deposit) and a unique soap (1.00).
        private static ShoppingTrip CreateTrip(IPromotionProvider promotions = null)
        {
            var store = new Store(null, promotions, "en");
            store.Barcodes.AddFormat<ItemBarcode>("2iiiiilpppppc|i:ItemId,l:LiquidationType,p:Amount|2iiiii000000c");
            var trip = new ShoppingTrip(store, "customer", "1");
            var cola = Define(trip, Cola, "cola", 2.50m);
            cola.PriceModifiers = new[] { new PriceModifier(PriceCategory.Item, PriceType.PercentagePriceReduction, 10m) };
            cola.DepositItems = new[] { new ItemDefinition { Id = "deposit", Identity = "deposit", GrossPrice = 0.25m } };
            Define(trip, Soap, "soap", 1.00m).Attributes.SetValue("Unique", true);
            return trip;
        }

        private static ItemDefinition Define(ShoppingTrip trip, string identity, string id, decimal price)
        {
            var definition = new ItemDefinition { Id = id, Identity = identity, GrossPrice = price, Descriptions = new[] { new ItemDescription(id) } };
            trip.Definitions[new ItemReference(ItemReferenceType.Identity, identity)] = definition;
            return definition;
        }

        [Fact]
        public void Scanned_items_give_the_ticket_totals_with_discounts_deposits_and_promotions()
        {
            var ticket = new Ticket(CreateTrip(new HalfPriceCola()), new TicketSettings());
            Assert.Equal(AddToTicketResult.Success, ticket.Add(new ItemBarcode(Cola), Scanned, 2, Packaging.None).Result);
            Assert.Equal(AddToTicketResult.Success, ticket.Add(new ItemBarcode(Soap), Scanned, 1, Packaging.None).Result);

            var snapshot = new TicketView(ticket, null, TicketCompression.CombineEqualItems | TicketCompression.IntegrateDeposit, "en").Snapshot;

            Assert.Equal(3, snapshot.NumberOfItems);
            Assert.Equal(6.00m, snapshot.GrossTotal);
            Assert.Equal(0.50m, snapshot.DepositTotal);
            Assert.Equal(0.50m, snapshot.ItemDiscount);
            Assert.Equal(2.25m, snapshot.PromotionDiscount);
            Assert.Equal(3.75m, snapshot.NetTotal);
            Assert.Equal(5, snapshot.Points);
            var cola = snapshot.Records[0];
            Assert.Equal(new[] { 2, 1 }, snapshot.Records.Select(r => r.Quantity));
            Assert.Equal(0.50m, cola.Price.Deposit);
            Assert.Equal("half price", Assert.Single(cola.Price.Promotions).Promotion.Description);
            Assert.Equal(2.25m, cola.Price.Promotions[0].Discount);
        }

        [Fact]
        public void A_scan_that_breaks_an_item_rule_is_refused()
        {
            var trip = CreateTrip();
            var ticket = new Ticket(trip, new TicketSettings());
            ticket.Add(new ItemBarcode(Soap), Scanned, 1, Packaging.None);
            var crate = new Packaging(PackageType.Container, 6);

            Assert.Equal(AddToTicketResult.UniqueItemAlreadyScanned, ticket.Add(new ItemBarcode(Soap), Scanned, 1, Packaging.None).Result);
            Assert.Equal(AddToTicketResult.InvalidQuantity, ticket.Add(new ItemBarcode(Cola), Scanned, -1, Packaging.None).Result);
            Assert.Equal(AddToTicketResult.InvalidPackaging, ticket.Add(new ItemBarcode(Cola), Scanned, 1, crate).Result);
            Assert.Equal(AddToTicketResult.DataSourceUnavailable, ticket.Add(new ItemBarcode("4000000000037"), Scanned, 1, Packaging.None).Result);
            Assert.Equal(AddToTicketResult.Success, ticket.AddUnknownItem("4000000000037").Result);
            Assert.Equal(2, ticket.Count);
        }

        [Fact]
        public void A_price_label_liquidation_becomes_an_item_attribute_and_replaces_the_price()
        {
            var trip = CreateTrip();
            var barcode = (ItemBarcode)trip.ParseBarcode("2123450001507");
            var liquidation = Assert.Single(new ItemAttributeCollection(barcode).Liquidations);
            Define(trip, barcode.Referrer, "cheese", 2.50m);

            var ticket = new Ticket(trip, new TicketSettings());
            ticket.Add(barcode, Scanned, 1, Packaging.None);
            var price = new TicketView(ticket, null, TicketCompression.None, "en").Snapshot.Records[0].Price;

            Assert.Equal(LiquidationType.MonetaryDiscount, liquidation.Type);
            Assert.Equal(1.50m, liquidation.Value);
            Assert.False(barcode.ContainsKey("Amount"));
            Assert.Equal(1.50m, price.NetPrice);
            Assert.Equal(1.00m, price.LiquidationDiscount);
        }

        [Fact]
        public void A_ticket_written_as_text_reads_back_with_its_records()
        {
            var trip = CreateTrip();
            var ticket = new Ticket(trip, new TicketSettings());
            var record = ticket.Add(new ItemBarcode(Cola), Scanned, 3, Packaging.None).AffectedRecord;
            ticket.AddUnknownItem("4000000000037");
            var serializer = new JsonTicketSerializer(Encoding.UTF8);
            var stream = new MemoryStream();

            serializer.SerializeTicket(ticket, stream);
            stream.Position = 0;
            var read = serializer.DeserializeTicket(trip, new TicketSettings(), stream).ToList();

            Assert.Equal(new[] { record.Guid, ticket.Last().Guid }, read.Select(r => r.Guid));
            Assert.Equal(new[] { 3, 1 }, read.Select(r => r.Quantity));
            Assert.Equal(Scanned, read[0].Scanned);
            Assert.Equal("cola", read[0].Item.Definition.Id);
            Assert.Equal(ItemConstructionType.Unknown, read[1].ScannedBarcode.GetValueOrDefault("Type", ItemConstructionType.Default));
        }

        [Fact]
        public void A_ticket_view_read_back_from_its_dto_keeps_the_comparison()
        {
            var trip = CreateTrip();
            var ticket = new Ticket(trip, new TicketSettings());
            ticket.Add(new ItemBarcode(Cola), Scanned, 1, Packaging.None);
            var rescan = new Ticket(trip, new TicketSettings());
            rescan.Add(new ItemBarcode(Cola), Scanned, 2, Packaging.None);
            var view = new TicketView(ticket, rescan, TicketCompression.CombineAnyEqualItems | TicketCompression.IntegrateDeposit, "en");

            var dto = SelfscanDtoMapper.MapToDto(view);
            var read = SelfscanDtoMapper.MapToModel(dto, trip, TicketCompression.CombineAnyEqualItems | TicketCompression.IntegrateDeposit, new TicketSettings(), false);

            foreach (var snapshot in new[] { view.Snapshot, read.Snapshot })
            {
                var record = Assert.Single(snapshot.Records);
                Assert.Equal(1, record.Quantity);
                Assert.Equal(2, record.ComparisonQuantity);
                Assert.Equal(2.50m, snapshot.NetTotal);
                Assert.Equal("cola", record.ShortDescription);
            }
        }

        [Fact]
        public void An_external_ticket_is_written_as_xml_read_back_and_checked_against_its_schema()
        {
            var external = new ExternalTicket();
            external.Header.StoreNumber = "12";
            external.Header.Timestamp = "20250502103000";
            external.ItemGroup.Add(new Item { Barcode = Cola, Timestamp = "20250502103000", ItemProperty = "1" });
            external.ItemGroup.Add(new Item { Barcode = "4000000000037" });
            external.Footer.NumberOfItems = "2";
            var serializer = new TicketSerializer();

            var myScan = serializer.GetExternalTicket(serializer.WriteExternalTicket(external, TicketSerializer.TicketType.MyScanTicket), TicketSerializer.TicketType.MyScanTicket);
            Assert.Null(serializer.ValidationResult);
            serializer.GetExternalTicket(serializer.WriteExternalTicket(external, TicketSerializer.TicketType.GenericTicket), TicketSerializer.TicketType.MyScanTicket);
            Assert.NotNull(serializer.ValidationResult);

            var xsl = Path.GetTempFileName();
            File.WriteAllText(xsl, "<xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform'><xsl:output method='text'/>"
                + "<xsl:template match='/'>store <xsl:value-of select='Document/Header/StoreNumber'/></xsl:template></xsl:stylesheet>");
            Assert.Equal("store 12", new StreamReader(serializer.WriteExternalTicket(external, TicketSerializer.TicketType.MyScanTicket, xsl)).ReadToEnd());
            File.Delete(xsl);
            var ticket = TicketSerializer.DeserializeTicket(CreateTrip(), new TicketSettings(), myScan).ToList();

            Assert.Equal("12", myScan.Header.StoreNumber);
            Assert.Equal("2", myScan.Footer.NumberOfItems);
            Assert.Equal(string.Empty, myScan.ItemGroup[0].ItemProperty);
            Assert.Equal(new[] { "cola", "4000000000037" }, ticket.Select(r => r.Item.Definition.Id));
            Assert.Equal(Scanned, ticket[0].Scanned);
        }

        // Takes half off every cola and gives 5 points on the ticket.
        private sealed class HalfPriceCola : IPromotionProvider, IPromotion, IPromotionMatch
        {
            public IEnumerable<IPromotion> GetPotentialPromotions(IPromotionItemProperties item) => new IPromotion[] { this };

            public void ComputePromotions(IList<IPromotionItem> added, IList<IPromotionItem> unchanged, IList<IPromotionItem> removed, out IList<IPromotionMatch> ticketMatches)
            {
                foreach (var item in added.Where(i => i.Identity == Cola))
                {
                    item.Promotions.Add(this);
                }
                ticketMatches = new IPromotionMatch[] { new Points() };
            }

            public string PromotionId => "half";
            public string Description => "half price";
            public string DetailedDescription => null;
            public bool ShowHint => false;
            public AttributeCollection Attributes { get; } = new AttributeCollection();
            public bool Equals(IPromotion other) => other?.PromotionId == PromotionId;
            public IPromotion Promotion => this;
            public string MatchId => "m1";
            public PriceType Type => PriceType.PercentagePriceReduction;
            public decimal Value => 50m;
            public DateTime Expires => DateTime.MaxValue;

            private sealed class Points : IPromotionMatch
            {
                public IPromotion Promotion => new HalfPriceCola();
                public string MatchId => "m2";
                public PriceType Type => PriceType.Points;
                public decimal Value => 5m;
                public DateTime Expires => DateTime.MaxValue;
            }
        }
    }
}
