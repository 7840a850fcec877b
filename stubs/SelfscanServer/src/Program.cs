/*
 * Stand-in for the store's self-scan server, the back end at the ServerUri that the store QR code gives
 * (e.g. ServerUri=http://127.0.0.1:5080/SelfscanEnginePlugin). Start it with
 * dotnet run --project stubs/SelfscanServer -- --urls http://127.0.0.1:5080
 * Each group of endpoints maps its routes in its own static class; the data that answers them lies in Data/.
 */
using System;
using System.IO;
using Microsoft.AspNetCore.Builder;

namespace SelfscanServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Create(args).Run();
        }

        /// <summary>
        /// Builds the server with all its endpoints; the addresses come from --urls.
        /// </summary>
        public static WebApplication Create(string[] args)
        {
            var app = WebApplication.CreateBuilder(args).Build();
            var storeData = new StoreData(Path.Combine(AppContext.BaseDirectory, "Data"));

            ParametersEndpoints.Map(app.MapGroup("/SelfscanEnginePlugin"), storeData);
            TicketEngineEndpoints.Map(app.MapGroup("/SelfscanEnginePlugin"), new TicketEngine(storeData));

            return app;
        }
    }
}
