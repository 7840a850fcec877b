/*
 * Carries a rescan flag and its reason, held by ShoppingTripInfoDTO.RescanRequested.
 */
namespace Velrenia.ShoppingTripInfo.DTO
{
    public class RescanRequestDto
    {
        public bool ShouldRescan { get; set; }
        public string Reason { get; set; }
    }
}
