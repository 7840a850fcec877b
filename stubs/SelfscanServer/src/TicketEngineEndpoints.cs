/*
 * Part of the stand-in for the store's self-scan server: the routes of the ticket engine that 035's
 * SelfscanEngineProcessor calls (TicketEngine does the work); Wire reads and writes the bodies.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Velrenia.Selfscan.DTO;
using Velrenia.SelfscanEngine.Dto;
using Velrenia.ShoppingTripInfo.DTO;

namespace SelfscanServer
{
    public static class TicketEngineEndpoints
    {
        public static void Map(IEndpointRouteBuilder plugin, TicketEngine engine)
        {
            // The query keys are read case-insensitively (ASP.NET Core's query collection ignores case).
            plugin.MapPost("/TripStart", async (HttpRequest request) =>
                Wire.Json(engine.StartTrip(await Wire.ReadAsync<ShoppingTripStartDataDTO>(request))));

            plugin.MapGet("/GetInformation", () =>
                Wire.Json(new SelfscanEngineDto { TicketTripInterfaceVersion = TicketEngine.TicketInterfaceVersion }));

            plugin.MapMethods("/GetShoppingTripDataByTicketIdAnyStatus", new[] { "GET", "POST" }, (HttpRequest request) =>
            {
                var data = engine.GetShoppingTripData(request.Query["ticketId"]);
                return data == null ? Results.Text("TicketNotFound", "text/plain", statusCode: StatusCodes.Status404NotFound) : Wire.Json(data);
            });

            plugin.MapGet("/GetTicket", (HttpRequest request) =>
                Wire.Json(engine.GetTicket(request.Query["ticketId"])));

            plugin.MapPost("/InsertDelta", async (HttpRequest request) =>
                Wire.Json(engine.Insert(request.Query["ticketId"], request.Query["ticketVersion"], Wire.GetInt(request, "index"), await Wire.ReadAsync<ScanEntryDTO>(request))));

            plugin.MapPost("/RemoveAtDelta", (HttpRequest request) =>
                Wire.Json(engine.RemoveAt(request.Query["ticketId"], request.Query["ticketVersion"], Wire.GetInt(request, "index"))));

            plugin.MapPost("/ModifyQuantityDelta", (HttpRequest request) =>
                Wire.Json(engine.ModifyQuantity(request.Query["ticketId"], request.Query["ticketVersion"], Wire.GetInt(request, "index"), Wire.GetInt(request, "quantity"))));

            plugin.MapPost("/PriceCheck", async (HttpRequest request) =>
                Wire.Json(engine.PriceCheck(request.Query["ticketId"], await Wire.ReadAsync<ScanEntryDTO>(request))));

            plugin.MapPost("/Synchronize", async (HttpRequest request) =>
                Wire.Json(engine.Synchronize(await Wire.ReadAsync<TicketDTO>(request))));
        }
    }
}
