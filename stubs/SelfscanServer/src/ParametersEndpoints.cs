/*
 * Part of the stand-in for the store's self-scan server: the parameter service that 027's
 * BusinessServerRestClient calls, answering from Data/Stores/{storeNumber}/{programName}.parameters.json.
 */
using System.Collections.Generic;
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
                return file == null ? Results.NotFound() : Wire.Json(storeData.Read<Dictionary<string, string>>(file));
            });
        }
    }
}
