using System.Collections.Generic;
using System.Net;
using Rest.Interface;
using Velrenia.Rest;
using Velrenia.Rest.Factory;
using Velrenia.Rest.Rest.Factory;
using Xunit;

namespace Velrenia.Tests.Rest
{
    [Collection(SelfscanServerCollection.Name)]
    public class RestClientTests
    {
        private readonly SelfscanServerFixture _server;

        public RestClientTests(SelfscanServerFixture server)
        {
            _server = server;
        }

        private IRestResponse<Dictionary<string, string>> Get(string uri)
        {
            var client = RestClientFactory.Instance.GetRestClient(new RestClientSetting(RestClientMode.PureRest));
            return client.Execute<Dictionary<string, string>>(new RestRequest(uri, Method.GET));
        }

        [Fact]
        public void An_empty_body_succeeds_without_data()
        {
            var response = Get(_server.BaseUri + "/Test/Empty");

            Assert.True(response.Success);
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Null(response.Data);
        }

        [Fact]
        public void An_error_status_fails_with_its_status()
        {
            var response = Get(_server.PluginUri + "/GetParametersByProgramNameAndStoreNumber?programName=MyScan&storeNumber=404");

            Assert.False(response.Success);
            Assert.Equal(HttpStatusCode.NotFound, response.StatusCode);
            Assert.IsType<WebException>(response.ErrorException);
        }
    }
}
