/*
 * Part of the stand-in for the store's self-scan server: SendMessageToHostess, which 021's
 * BusinessServerRestClient calls when the customer asks for help. The stand-in has no hostess terminal:
 * it logs the message for the store's staff, and answers true if the store exists.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.Logging;

namespace SelfscanServer
{
    public static class HostessEndpoints
    {
        public static void Map(IEndpointRouteBuilder plugin, StoreData storeData)
        {
            plugin.MapPost("/SendMessageToHostess", (HttpRequest request, ILoggerFactory loggers) =>
            {
                var query = request.Query;
                if (!storeData.IsStore(query["storeNumber"]))
                {
                    return Wire.Json(false);
                }

                loggers.CreateLogger("Hostess").LogInformation("Store {Store}, {Date}, {Type}, priority {Priority}: {Title}: {Message}",
                    query["storeNumber"], query["date"], query["messageType"], query["priority"], query["title"], query["message"]);
                return Wire.Json(true);
            });
        }
    }
}
