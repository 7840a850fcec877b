using System.Collections.Generic;
using Velrenia.Logging;
using Velrenia.ParameterIdentification;
using Velrenia.ParametersService;
using Velrenia.Rest.Factory;
using Velrenia.Rest.Rest.Factory;
using Velrenia.Tests.Rest;
using Xunit;

namespace Velrenia.Tests.Parameters
{
    public enum Lane { None, Express, Family }

    public enum Options { None, Bags, Coupons }

    /// <summary>
    /// A parameters object shaped like the app's: attributed members, nested objects and the app parameters.
    /// </summary>
    public sealed class TestParameters
    {
        public TestBarcodeParameters Barcodes { get; } = new TestBarcodeParameters();

        public AppParameters AppParameters { get; set; } = new AppParameters();

        [ProgramParameter("Title", Domain = ConfigurableDomain.RemoteConfig)]
        public string Title { get; set; } = "default";

        [ProgramParameter("Lane")]
        public Lane Lane { get; set; }

        [ProgramStoreParameter("Options")]
        public Options Options;

        [ProgramParameter("Quantities")]
        public int[] Quantities { get; set; }

        [ProgramParameter("Grid")]
        public string[][] Grid { get; set; }

        [ProgramParameter("Ean13")]
        public string Ean13 { get; set; }

        [ProgramParameter("StoreId")]
        public Dictionary<int, string> StoreIds { get; set; }

        [ProgramParameter("MaxItems")]
        public int MaxItems { get; set; } = 7;

        [ProgramParameter("MobileMediaUriPath", DefaultValue = "path")]
        public string MobileMediaUriPath { get; set; } = "path";
    }

    public sealed class TestBarcodeParameters
    {
        [ProgramParameter("EndOfTicketBarcodeDefinitions", Domain = ConfigurableDomain.Store)]
        public string EndOfTicketBarcodeDefinitions { get; set; }

        [ProgramParameter("StoreId")]
        public string StoreIds { get; set; }

        [ProgramParameter("Checkout")]
        public int Checkout { get; set; }

        [ProgramParameter("CommandServerPort", DefaultValue = "8001")]
        public int CommandServerPort { get; set; } = 8001;
    }

    [Collection(SelfscanServerCollection.Name)]
    public class ParametersServiceTests
    {
        private readonly SelfscanServerFixture _server;

        public ParametersServiceTests(SelfscanServerFixture server)
        {
            _server = server;
        }

        private TestParameters Resolve(string storeId, bool cached = false)
        {
            var log = new ConsoleLogWriter();
            var restClient = RestClientFactory.Instance.GetRestClient(new RestClientSetting(RestClientMode.PureRest), log);
            var service = ParametersServiceFactory.Create(_server.PluginUri, restClient, log, cached);
            return service.ResolveParameters<TestParameters>(new ParametersServiceSettings { ProgramName = "MyScan", StoreId = storeId });
        }

        [Fact]
        public void The_stores_parameters_fill_the_parameters_object()
        {
            foreach (var cached in new[] { false, true })
            {
                var parameters = Resolve("1", cached);

                Assert.Equal("9900000nnnnnc|n:POSNumber", parameters.Barcodes.EndOfTicketBarcodeDefinitions);
                Assert.Equal(_server.BaseUri + "/Media", parameters.MobileMediaUriPath);
                Assert.Equal(8001, parameters.Barcodes.CommandServerPort);
                Assert.True(parameters.AppParameters.TryGet("MaxItemsPerTicket", out var maxItems));
                Assert.Equal("100", maxItems);
            }
        }

        [Fact]
        public void Values_are_read_by_the_mapping_rules()
        {
            var parameters = Resolve("99");

            Assert.Equal("Self-scan", parameters.Title);
            Assert.Equal(Lane.Express, parameters.Lane);
            Assert.Equal(Options.Coupons, parameters.Options);
            Assert.Equal(new[] { 1, 2, 3 }, parameters.Quantities);
            Assert.Equal(new[] { "c" }, parameters.Grid[1]);
            Assert.Equal(4, parameters.Barcodes.Checkout);
            Assert.True(parameters.AppParameters.TryGet("colour", out var colour));
            Assert.Equal("blue", colour);
            // A value that does not parse leaves the member's default.
            Assert.Equal(7, parameters.MaxItems);
        }

        [Fact]
        public void Numbered_keys_form_a_sequence_unless_a_member_carries_the_name()
        {
            var parameters = Resolve("99");

            Assert.Equal("5701234567899", parameters.Ean13);
            Assert.Equal("10;20", parameters.Barcodes.StoreIds);
            Assert.Equal(new Dictionary<int, string> { { 1, "10" }, { 2, "20" } }, parameters.StoreIds);
        }

        [Fact]
        public void A_failing_server_leaves_the_defaults()
        {
            var parameters = Resolve("404");

            Assert.Equal("default", parameters.Title);
            Assert.Equal("path", parameters.MobileMediaUriPath);
        }
    }
}
