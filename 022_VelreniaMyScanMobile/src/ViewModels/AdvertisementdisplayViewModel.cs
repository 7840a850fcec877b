using MvvmCross.ViewModels;
using Velrenia.MyScan.Core.MyPromo;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.ViewModels;

namespace Velrenia.MyScan.Mobile.ViewModels
{
    /// <summary>
    /// Displays one advertisement's media (picture bytes, or the address of a video or sound).
    /// </summary>
    public class AdvertisementdisplayViewModel : BaseViewModel, IMvxViewModel<AdvertisementArgs>
    {
        public AdvertisementdisplayViewModel(IUIFlowService uiFlowService) : base(uiFlowService)
        {
        }

        public byte[] MediaImage { get; private set; }

        public string MediaUrl { get; private set; }

        public AdvertisementMediaType MediaType { get; private set; }

        public void Prepare(AdvertisementArgs parameter)
        {
            MediaImage = parameter.MediaImage;
            MediaUrl = parameter.MediaUrl;
            MediaType = parameter.MediaType;
        }
    }
}
