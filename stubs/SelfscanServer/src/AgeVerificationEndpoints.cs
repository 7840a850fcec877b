/*
 * Part of the stand-in for the store's self-scan server: VerifyAge, which 021's BusinessServerRestClient
 * calls with a photo of the customer. The stand-in estimates no faces: it reads the age that a PNG photo
 * carries in a text chunk with the keyword "Age", and accepts the customer if that age is at least the
 * one to verify. A photo without it can't be estimated.
 */
using System;
using System.Buffers.Binary;
using System.Text;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Velrenia.AgeVerification.Dto;

namespace SelfscanServer
{
    public static class AgeVerificationEndpoints
    {
        public static void Map(IEndpointRouteBuilder plugin)
        {
            plugin.MapPost("/VerifyAge", async (HttpRequest request) =>
            {
                var data = await Wire.ReadAsync<AgeVerificationDataDto>(request);
                var age = ReadAge(Convert.FromBase64String(data.Image ?? ""));
                var result = age == null ? AgeVerificationResult.EstimationError
                    : age < data.AgeToVerify ? AgeVerificationResult.ToYoung : AgeVerificationResult.Accepted;
                return Wire.Json(new AgeVerificationResultDto { EstimatedAge = age, Result = result.ToString() });
            });
        }

        /// <summary>
        /// Reads the age from a PNG's tEXt chunk "Age"; null where the image is no PNG or has none.
        /// </summary>
        private static int? ReadAge(byte[] image)
        {
            if (image.Length < 8 || Encoding.ASCII.GetString(image, 1, 3) != "PNG")
            {
                return null;
            }

            // After the 8-byte signature, each chunk is its length (4 bytes, big-endian), type (4), data and CRC (4).
            for (var offset = 8; offset + 12 <= image.Length;)
            {
                var length = BinaryPrimitives.ReadInt32BigEndian(image.AsSpan(offset));
                if (length < 0 || length > image.Length - offset - 12)
                {
                    break;
                }

                var text = Encoding.Latin1.GetString(image, offset + 8, length);
                if (Encoding.ASCII.GetString(image, offset + 4, 4) == "tEXt" && text.StartsWith("Age\0") && int.TryParse(text.Substring(4), out var age))
                {
                    return age;
                }

                offset += 12 + length;
            }

            return null;
        }
    }
}
