using System.Collections.Generic;
using System.Linq;
using DataClassifications.Session;
using Selfscan.Extensions;
using Selfscan.Extensions.Providers;
using Xunit;

namespace Velrenia.Tests.General
{
    // Job 18: the server's advertisement XML goes through MediaXML (017) and AdditionalInformation (005), as
    // 021's media provider services call them.
    public class AdvertisementMediaTests
    {
        const string Period = "<period><startdate>2000-01-01</startdate><starttime>00:00</starttime><enddate>2999-12-31</enddate><endtime>23:59</endtime>"
            + "<activemon>T</activemon><activetue>T</activetue><activewed>T</activewed><activethu>T</activethu><activefri>T</activefri><activesat>T</activesat><activesun>T</activesun></period>";

        static string Promotion(string identification, string file, string mediaType)
        {
            return "<promotion><identification>" + identification + "</identification>" + Period
                + "<media><medium><file>" + file + "</file><languagecode>EN</languagecode><mediatype>" + mediaType + "</mediatype></medium></media>"
                + "<showinmypromoscreen>F</showinmypromoscreen></promotion>";
        }

        static readonly string Xml = "<mypromo><promotions>"
            + Promotion("<events><equals>ItemScan</equals></events>", "scan.png", "advertisementimage")
            + Promotion("<barcodes><equals>4000001</equals></barcodes>", "item.mp4", "video")
            + Promotion("<itemnrs><equals>123</equals></itemnrs>", "catalog.png", "highresimage")
            + Promotion("<combinations><equals>77</equals></combinations>", "combo.png", "promotionmessage")
            + "</promotions><priorities><barcodes>1</barcodes><itemnrs>2</itemnrs><combinations>3</combinations><events>4</events></priorities></mypromo>";

        static List<InfoItem> Media(InfoIdentifier identifier)
        {
            var mediaXml = new MediaXML("", true, false);
            mediaXml.ExtractPromoCollection(MediaXML.CreateFromString(Xml));
            var info = new AdditionalInformation(mediaXml).GetInformation(new[] { identifier }, new List<string> { "EN" },
                InfoType.FullScreenImage, InfoType.FullScreenVideo, InfoType.PromotionMessage);
            return info.ToList();
        }

        [Fact]
        public void An_event_shows_the_media_the_server_attached_to_it()
        {
            var media = Media(new InfoIdentifier(InfoIdentifierType.Event, SelfScanEvents.ItemScan.ToString()));

            Assert.Equal("scan.png", Assert.Single(media).Value);
            Assert.Equal(InfoType.FullScreenImage, media[0].Type);
            Assert.Empty(Media(new InfoIdentifier(InfoIdentifierType.Event, SelfScanEvents.ItemRemoved.ToString())));
        }

        [Theory]
        [InlineData(InfoIdentifierType.ScannedCode, "4000001", "item.mp4", InfoType.FullScreenVideo)]
        [InlineData(InfoIdentifierType.ProductID, "123", "catalog.png", InfoType.FullScreenImage)]
        [InlineData(InfoIdentifierType.PromotionGroupReferenceId, "77", "combo.png", InfoType.PromotionMessage)]
        public void An_item_identifier_finds_the_media_of_its_promotion(InfoIdentifierType type, string value, string file, InfoType mediaType)
        {
            var item = Assert.Single(Media(new InfoIdentifier(type, value)));

            Assert.Equal(file, item.Value);
            Assert.Equal(mediaType, item.Type);
            Assert.Equal(type, Assert.Single(item.MatchedIdentifiers).Type);
        }
    }
}
