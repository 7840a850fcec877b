using MvvmCross;
using Velrenia.MyScan.Core.Coupons;
using Velrenia.MyScan.Shared.Services;

namespace Velrenia.MyScan.Shared.ViewModels
{
    /// <summary>
    /// A row of the coupons list: the coupon is its Model.
    /// </summary>
    public class CouponItemViewModel : BaseListItemViewModel<Coupon>
    {
        public CouponItemViewModel() : base(Mvx.IoCProvider.Resolve<IUIFlowService>())
        {
        }
    }
}
