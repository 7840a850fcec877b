using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Velrenia.BarcodeScanner;
using Velrenia.Logging;
using Velrenia.MyScan.Core.Mobile.AppEngine;
using Velrenia.MyScan.Core.Mobile.Settings;
using Velrenia.MyScan.Core.Settings;
using Velrenia.Tests.Core;
using Xunit;

namespace Velrenia.Tests.Rest
{
    /// <summary>
    /// Runs the store server stand-in in the test process on a free port of 127.0.0.1.
    /// </summary>
    public sealed class SelfscanServerFixture : IAsyncLifetime
    {
        private WebApplication _app;

        public string BaseUri { get; private set; }

        public string PluginUri => BaseUri + "/SelfscanEnginePlugin";

        /// <summary>The engine that MobileAppEngineFactory builds for store 1 of this server.</summary>
        public IMobileAppEngine CreateEngine() => MobileAppEngineFactory.Create(AppEngineTests.Fake<IMobileBarcodeScanner>.Create(),
            AppEngineTests.Fake<ILogWriter>.Create(), MobileDeviceType.Android, new MobileSettings { ServerUri = PluginUri, Store = new Store { Id = "1" } });

        public async Task InitializeAsync()
        {
            _app = SelfscanServer.Program.Create(new[] { "--urls", "http://127.0.0.1:0", "--Logging:LogLevel:Default=Warning" });
            _app.MapGet("/Test/Empty", () => Results.Ok());
            await _app.StartAsync();
            BaseUri = _app.Urls.First();
        }

        public async Task DisposeAsync()
        {
            await _app.DisposeAsync();
        }
    }

    [CollectionDefinition(Name)]
    public sealed class SelfscanServerCollection : ICollectionFixture<SelfscanServerFixture>
    {
        public const string Name = "SelfscanServer";
    }
}
