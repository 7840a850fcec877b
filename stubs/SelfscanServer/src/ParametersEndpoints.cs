/*
 * Part of the stand-in for the store's self-scan server: the parameter service that 027's
 * BusinessServerRestClient calls, answering from Data/Stores/{storeNumber}/{programName}.parameters.json
 * (a media path given from the server's root, "/Media", with the server's own address).
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace SelfscanServer
{
    public static class ParametersEndpoints
    {
        public static void Map(IEndpointRouteBuilder plugin, StoreData storeData)
        {
            // The query keys are read case-insensitively (ASP.NET Core's query collection ignores case).
            plugin.MapGet("/GetParametersByProgramNameAndStoreNumber", (HttpRequest request) =>
            {
                var file = storeData.GetStoreFile(request.Query["storeNumber"], request.Query["programName"], ".parameters.json");
                if (file == null)
                {
                    return Results.NotFound();
                }
                // A media path on this server ("/Media") is answered with the address that the app reached it at.
                var parameters = storeData.Read<Dictionary<string, string>>(file);
                foreach (var key in parameters.Keys.Where(key => key.EndsWith("MediaUriPath") && parameters[key].StartsWith("/")).ToList())
                {
                    parameters[key] = $"{request.Scheme}://{request.Host}{parameters[key]}";
                }
                return Wire.Json(parameters);
            });
        }
    }
}
