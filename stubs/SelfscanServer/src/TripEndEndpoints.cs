/*
 * Part of the stand-in for the store's self-scan server: the routes that end trips, which 021's
 * BusinessServerRestClient calls: TripEnd (online), TripEndWithTransfer (the app sends its whole ticket,
 * which the ticket engine takes over first), CancelTrip, and GetDigitalReceipt for a paid trip.
 * Checkout does the work.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Velrenia.ShoppingTripInfo.DTO;

namespace SelfscanServer
{
    public static class TripEndEndpoints
    {
        public static void Map(IEndpointRouteBuilder plugin, TicketEngine engine, Checkout checkout)
        {
            plugin.MapPost("/TripEnd", async (HttpRequest request) =>
                Wire.Json(checkout.EndTrip(request.Query["ticketId"], request.Query["ticketVersion"], await Wire.ReadAsync<ShoppingTripEndPropertiesDTO>(request))));

            plugin.MapPost("/TripEndWithTransfer", async (HttpRequest request) =>
            {
                var transfer = await Wire.ReadAsync<TripEndWithTransferDTO>(request);
                engine.Synchronize(transfer.Ticket);
                return Wire.Json(checkout.EndTrip(transfer.Ticket.Id, null, transfer.TripEndProperties));
            });

            plugin.MapPost("/CancelTrip", (HttpRequest request) =>
                Wire.Json(engine.EndTrip(request.Query["ticketId"], "Cancelled", "CancelTrip")));

            plugin.MapPost("/GetDigitalReceipt", (HttpRequest request) =>
                Wire.Json(checkout.GetDigitalReceipt(request.Query["customerId"], request.Query["receiptId"])));
        }
    }
}
