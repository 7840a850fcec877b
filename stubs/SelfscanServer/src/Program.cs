/*
 * Stand-in for the store's self-scan server, the back end at the ServerUri that the store QR code gives
 * (e.g. ServerUri=http://127.0.0.1:5080/SelfscanEnginePlugin). Start it with
 * dotnet run --project stubs/SelfscanServer -- --urls http://127.0.0.1:5080
 * Each group of endpoints maps its routes in its own static class; the data that answers them lies in Data/,
 * the media files under Data/Media.
 */
using System;
using System.IO;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.FileProviders;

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
            var ticketEngine = new TicketEngine(storeData);

            ParametersEndpoints.Map(app.MapGroup("/SelfscanEnginePlugin"), storeData);
            TicketEngineEndpoints.Map(app.MapGroup("/SelfscanEnginePlugin"), ticketEngine);
            TripEndEndpoints.Map(app.MapGroup("/SelfscanEnginePlugin"), ticketEngine, new Checkout(storeData, ticketEngine));
            CouponEndpoints.Map(app.MapGroup("/SelfscanEnginePlugin"), storeData);
            AdvertisementEndpoints.Map(app.MapGroup("/SelfscanEnginePlugin"), storeData);
            AgeVerificationEndpoints.Map(app.MapGroup("/SelfscanEnginePlugin"));
            HostessEndpoints.Map(app.MapGroup("/SelfscanEnginePlugin"), storeData);
            // The media files that advertisements and coupons name, at the parameters' MobileMediaUriPath.
            app.UseStaticFiles(new StaticFileOptions { FileProvider = new PhysicalFileProvider(storeData.MediaFolder), RequestPath = "/Media" });

            return app;
        }
    }
}
