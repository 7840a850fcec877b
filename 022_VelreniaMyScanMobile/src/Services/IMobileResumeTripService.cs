/*
 * Hides the base resume-trip method with a variant whose progress dialog flag defaults to true.
 */
using Velrenia.MyScan.Shared.Services;

namespace Velrenia.MyScan.Mobile.Services
{
    public interface IMobileResumeTripService : IResumeTripService
    {
        new void TriggerResumeShoppingTrip(bool shouldShowProgressDialog = true);
    }
}
