
/*
 * Copies the subclass-defined SoftButtonVisible value onto whatever binding source is passed to
 * Apply.
 */
namespace Velrenia.MyScan.Shared.Services
{
    public abstract class BaseSoftScanButtonBindService : ISoftScanButtonBindService
    {
        public abstract bool SoftButtonVisible { get; }

        public virtual void Apply<T>(T visibilitySource) where T : ISoftScanButtonBindSource
        {
            visibilitySource.SoftButtonScanVisible = SoftButtonVisible;
        }
    }
}
