/*
 * Part of the stand-in for the store's self-scan server: the advertisements that 021's
 * BusinessServerRestClient asks for, as XML (017's AdvertisementMapping), from the store's
 * Data/Stores/{storeNumber}/Advertisements.xml: the system promotions for GetSystemAdvertisements,
 * the dynamic ones for GetDynamicAdvertisements, each with the media in the asked language. The media
 * files they name lie under Data/Media.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Selfscan.Extensions.Providers.Mappings;
using Selfscan.Extensions.Providers.MediaObjects.MediaXMLObject;
using Velrenia.Serialization.Xml;

namespace SelfscanServer
{
    public static class AdvertisementEndpoints
    {
        public static void Map(IEndpointRouteBuilder plugin, StoreData storeData)
        {
            // The app asks with GET, and with POST where it asks asynchronously.
            var methods = new[] { "GET", "POST" };
            plugin.MapMethods("/GetSystemAdvertisements", methods, (HttpRequest request) =>
                Answer(storeData, request, mapping => new AdvertisementMapping { SystemPromotions = mapping.SystemPromotions }));

            plugin.MapMethods("/GetDynamicAdvertisements", methods, (HttpRequest request) =>
                Answer(storeData, request, mapping => new AdvertisementMapping { DynamicPromotions = mapping.DynamicPromotions }));
        }

        private static IResult Answer(StoreData storeData, HttpRequest request, Func<AdvertisementMapping, AdvertisementMapping> select)
        {
            var file = storeData.GetStoreFile(request.Query["storeNumber"], "Advertisements", ".xml");
            if (file == null)
            {
                return Results.NotFound();
            }

            AdvertisementMapping mapping;
            using (var stream = File.OpenRead(file))
            {
                mapping = new XmlSerializer().Deserialize<AdvertisementMapping>(stream);
            }

            var selected = select(mapping);
            KeepLanguage(selected.SystemPromotions, request.Query["language"]);
            KeepLanguage(selected.DynamicPromotions, request.Query["language"]);
            return Wire.Xml(selected);
        }

        /// <summary>
        /// Keeps the media in a language (and those for any language); a promotion left without media goes.
        /// </summary>
        private static void KeepLanguage(MediaXMLObject promotions, string language)
        {
            foreach (var promotion in promotions.promotions)
            {
                promotion.Medium.RemoveAll(medium => !string.IsNullOrEmpty(medium.Language) && !StoreData.IsInLanguage(medium.Language, language));
            }

            promotions.promotions.RemoveAll(promotion => !promotion.Medium.Any());
        }
    }
}
