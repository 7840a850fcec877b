/*
 * Part of the stand-in for the store's self-scan server: the routes of the ticket engine that 035's
 * SelfscanEngineProcessor calls (TicketEngine does the work). Bodies are read and written with 004's
 * JsonSerializer; every answer has a Content-Type and a body.
 */
using System.IO;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Velrenia.Selfscan.DTO;
using Velrenia.SelfscanEngine.Dto;
using Velrenia.Serialization;
using Velrenia.Serialization.Json;
using Velrenia.ShoppingTripInfo.DTO;

namespace SelfscanServer
{
    public static class TicketEngineEndpoints
    {
        private static readonly ISerializer _serializer = new JsonSerializer();

        public static void Map(IEndpointRouteBuilder plugin, TicketEngine engine)
        {
            // The query keys are read case-insensitively (ASP.NET Core's query collection ignores case).
            plugin.MapPost("/TripStart", async (HttpRequest request) =>
                Json(engine.StartTrip(await ReadAsync<ShoppingTripStartDataDTO>(request))));

            plugin.MapGet("/GetInformation", () =>
                Json(new SelfscanEngineDto { TicketTripInterfaceVersion = TicketEngine.TicketInterfaceVersion }));

            plugin.MapMethods("/GetShoppingTripDataByTicketIdAnyStatus", new[] { "GET", "POST" }, (HttpRequest request) =>
            {
                var data = engine.GetShoppingTripData(request.Query["ticketId"]);
                return data == null ? Results.Text("TicketNotFound", "text/plain", statusCode: StatusCodes.Status404NotFound) : Json(data);
            });

            plugin.MapGet("/GetTicket", (HttpRequest request) =>
                Json(engine.GetTicket(request.Query["ticketId"])));

            plugin.MapPost("/InsertDelta", async (HttpRequest request) =>
                Json(engine.Insert(request.Query["ticketId"], request.Query["ticketVersion"], GetInt(request, "index"), await ReadAsync<ScanEntryDTO>(request))));

            plugin.MapPost("/RemoveAtDelta", (HttpRequest request) =>
                Json(engine.RemoveAt(request.Query["ticketId"], request.Query["ticketVersion"], GetInt(request, "index"))));

            plugin.MapPost("/ModifyQuantityDelta", (HttpRequest request) =>
                Json(engine.ModifyQuantity(request.Query["ticketId"], request.Query["ticketVersion"], GetInt(request, "index"), GetInt(request, "quantity"))));

            plugin.MapPost("/PriceCheck", async (HttpRequest request) =>
                Json(engine.PriceCheck(request.Query["ticketId"], await ReadAsync<ScanEntryDTO>(request))));

            plugin.MapPost("/Synchronize", async (HttpRequest request) =>
                Json(engine.Synchronize(await ReadAsync<TicketDTO>(request))));
        }

        /// <summary>
        /// Reads the body into memory first: the serializer reads synchronously, which the server
        /// doesn't allow on the request stream.
        /// </summary>
        private static async Task<T> ReadAsync<T>(HttpRequest request)
        {
            var body = new MemoryStream();
            await request.Body.CopyToAsync(body);
            body.Position = 0;
            return _serializer.Deserialize<T>(body);
        }

        /// <summary>
        /// Gets a number from the query; a missing or malformed one is -1, which no index or quantity is.
        /// </summary>
        private static int GetInt(HttpRequest request, string name)
        {
            return int.TryParse(request.Query[name], out var value) ? value : -1;
        }

        private static IResult Json(object value)
        {
            return Results.Bytes(_serializer.Serialize(value), "application/json");
        }
    }
}
