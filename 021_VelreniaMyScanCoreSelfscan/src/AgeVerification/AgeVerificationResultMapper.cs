/*
 * Turns the business server's age-verification DTO into the core AgeVerificationResult.
 */
using Velrenia.MyScan.Core.AgeVerification;
using Velrenia.AgeVerification.Dto;
using System;
using AgeVerificationResult = Velrenia.MyScan.Core.AgeVerification.AgeVerificationResult;
using DtoAgeVerificationResult = Velrenia.AgeVerification.Dto.AgeVerificationResult;

namespace Velrenia.MyScan.Core.Selfscan.AgeVerification
{
    static class AgeVerificationResultMapper
    {
        public static AgeVerificationResult Map(AgeVerificationResultDto ageVerificationResultDto)
        {
            // True only when Result matches the name of the Accepted member, ignoring case:
            // 'ACCEPTED' gives true, and any other text or null gives false.
            var accepted = string.Equals(DtoAgeVerificationResult.Accepted.ToString(), ageVerificationResultDto.Result, StringComparison.OrdinalIgnoreCase);
            // A missing estimated age stays null.
            var estimatedAge = ageVerificationResultDto.EstimatedAge.HasValue ? (int?)ageVerificationResultDto.EstimatedAge.Value : null;
            return new AgeVerificationResult(accepted, estimatedAge);
        }
    }
}
