/*
 * Converts a CustomerDataDto into the core CustomerData by copying names, counts, points and
 * loyalty booleans, and by turning three string flags into booleans.
 */
namespace Velrenia.MyScan.Core.Selfscan.Customer
{
    using MyScan.Core.Customer;

    internal static class CustomerDataMapper
    {
        /// <summary>
        /// The argument is not checked, so a null dto fails with NullReferenceException when its
        /// first field is read.
        /// </summary>
        public static CustomerData Map(CustomerDataDto customerDataDto)
        {
            // Each string flag is true when bool.TryParse reads it as true (for example "True") or
            // when it equals "T" ignoring case; null, empty, "F" or any other text gives false.
            // Points stays a string.
            var customerData = new CustomerData
            {
                IsBlocked = bool.TryParse(customerDataDto.BlockedFlag, out var isBlocked) && isBlocked || (customerDataDto.BlockedFlag?.Equals("T", System.StringComparison.OrdinalIgnoreCase) ?? false),
                CardNumber = customerDataDto.CardNumber,
                IsInactive = bool.TryParse(customerDataDto.InactiveFlag, out var isInactive) && isInactive || (customerDataDto.InactiveFlag?.Equals("T", System.StringComparison.OrdinalIgnoreCase) ?? false),
                IsLoyaltyBlocked = customerDataDto.IsLoyaltyBlockedFlag,
                IsLoyaltyRegistered = customerDataDto.IsLoyaltyRegistered,
                Name = customerDataDto.Name,
                Surname = customerDataDto.Surname,
                TermsAccepted = bool.TryParse(customerDataDto.TermsAccepted, out var termsAccepted) && termsAccepted || (customerDataDto.TermsAccepted?.Equals("T", System.StringComparison.OrdinalIgnoreCase) ?? false),
                VisitCount = customerDataDto.VisitCount,
                VisitCountTotal = customerDataDto.VisitCountTotal,
                Points = customerDataDto.Points
            };

            return customerData;
        }
    }
}
