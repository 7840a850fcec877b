/*
 * Part of the stand-in for the store's self-scan server: the parameter service that 027's
 * BusinessServerRestClient calls, answering from Data/Stores/{storeNumber}/{programName}.parameters.json.
 */
using System.Collections.Generic;
using System.IO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Velrenia.Serialization;
using Velrenia.Serialization.Json;

namespace SelfscanServer
{
    public static class ParametersEndpoints
    {
        private static readonly ISerializer _serializer = new JsonSerializer();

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

                Dictionary<string, string> parameters;
                using (var stream = File.OpenRead(file))
                {
                    parameters = _serializer.Deserialize<Dictionary<string, string>>(stream);
                }

                return Results.Bytes(_serializer.Serialize(parameters), "application/json");
            });
        }
    }
}
