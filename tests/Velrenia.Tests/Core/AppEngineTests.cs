using System;
using System.Collections.Generic;
using System.Reflection;
using Velrenia.BarcodeParser.Barcodes;
using Velrenia.BarcodeScanner;
using Velrenia.IndoorPositioning.Positioning;
using Velrenia.Logging;
using Velrenia.MyScan.Core.AgeVerification;
using Velrenia.MyScan.Core.AppEngine;
using Velrenia.MyScan.Core.Barcodes.Factory;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.Coupons;
using Velrenia.MyScan.Core.DigitalReceipts;
using Velrenia.MyScan.Core.HistoricalBaskets;
using Velrenia.MyScan.Core.HostessMessages;
using Velrenia.MyScan.Core.MyPromo;
using Velrenia.MyScan.Core.PassThrough;
using Velrenia.MyScan.Core.ShoppingLists;
using Velrenia.ParametersService;
using Xunit;
using LogService = Velrenia.MyScan.Core.Logging.LogService;

namespace Velrenia.Tests.Core
{
    public class AppEngineTests
    {
        /// <summary>A service whose calls all go to one handler.</summary>
        public class Fake<T> : DispatchProxy
        {
            private Func<MethodInfo, object[], object> _handler;

            public static T Create(Func<MethodInfo, object[], object> handler = null)
            {
                var fake = Create<T, Fake<T>>();
                ((Fake<T>)(object)fake)._handler = handler ?? ((m, a) => null);
                return fake;
            }

            protected override object Invoke(MethodInfo method, object[] args) => _handler(method, args);
        }

        private sealed class Engine : AbstractAppEngine
        {
            public Engine(IShoppingListService shoppingLists, IBarcodeFactory barcodeFactory, IPositionService positionService, ILogWriter logWriter)
                : base(Fake<IAgeVerificationService>.Create(), barcodeFactory, Fake<IBarcodeScanner>.Create(), Fake<IBasket>.Create(),
                      Fake<ICouponService>.Create(), Fake<IDigitalReceiptService>.Create(), new LogService(logWriter), shoppingLists,
                      Fake<IHistoricalBasketService>.Create(), Fake<IPassThroughService>.Create(), Fake<IAdvertisementService>.Create(),
                      Fake<IHostessMessagesService>.Create(), Fake<IAppParameters>.Create(), positionService)
            {
            }

            public override void Connect() { }
            public override void Disconnect() { }
        }

        private sealed class Writer : ILogWriter
        {
            public readonly List<(string Message, LogLevel Level)> Lines = new();
            public void Write(string message, LogLevel level) => Lines.Add((message, level));
        }

        private sealed class TestBarcode : Barcode
        {
            public TestBarcode() : base("4000001", "4000001", "]E0") { }
        }

        private readonly Writer _log = new();

        private Engine Create(Func<MethodInfo, object[], object> shoppingLists = null, Func<MethodInfo, object[], object> barcodes = null, IPositionService position = null) =>
            new Engine(Fake<IShoppingListService>.Create(shoppingLists), Fake<IBarcodeFactory>.Create(barcodes), position, _log);

        [Fact]
        public void The_engines_services_return_what_the_services_behind_them_return_and_log_each_call()
        {
            var lists = new[] { new ShoppingList("Favorites", 7) };
            var barcode = new TestBarcode();
            var engine = Create(
                shoppingLists: (m, a) => lists,
                barcodes: (m, a) => { a[1] = barcode; return true; });

            Assert.Same(lists, engine.ShoppingLists.GetActive("42"));
            Assert.True(engine.BarcodeFactory.TryCreateParsedBarcode<TestBarcode>("4000001", out var parsed));
            Assert.Same(barcode, parsed);

            Assert.Contains(("LogShoppingListService.GetActive called.", LogLevel.Debug), _log.Lines);
            Assert.Contains(("LogShoppingListService.GetActive finished.", LogLevel.Debug), _log.Lines);
            Assert.Contains(("LogBarcodeFactory.TryCreateParsedBarcode finished.", LogLevel.Debug), _log.Lines);
        }

        [Fact]
        public void A_failing_service_call_reaches_the_caller_and_is_logged_as_an_error()
        {
            var failure = new InvalidOperationException("server offline");
            var engine = Create(shoppingLists: (m, a) => throw failure);

            Assert.Same(failure, Assert.Throws<InvalidOperationException>(() => engine.ShoppingLists.Create("42", "Weekend")));
            var (message, _) = Assert.Single(_log.Lines, l => l.Level == LogLevel.Error);
            Assert.StartsWith("LogShoppingListService.Create failed: server offline", message);
            Assert.Contains(typeof(InvalidOperationException).FullName, message);
        }

        [Fact]
        public void Position_updates_reach_the_app_and_without_a_position_service_positioning_is_disabled()
        {
            EventHandler<PositionUpdatedEventArgs> raise = null;
            var engine = Create(position: Fake<IPositionService>.Create((m, a) =>
            {
                if (m.Name == "add_PositionUpdated") raise += (EventHandler<PositionUpdatedEventArgs>)a[0];
                return null;
            }));
            var update = new PositionUpdatedEventArgs(new Position(48.1, 11.6, 0, 1, null, null, null));
            PositionUpdatedEventArgs received = null;
            engine.PositionService.PositionUpdated += (s, e) => received = e;

            raise(this, update);

            Assert.Same(update, received);
            Assert.Equal(Status.Disabled, Create().PositionService.Status);
            Assert.Contains(("PositionService was not provided. Using NullPositionService.", LogLevel.Information), _log.Lines);
        }
    }
}
