/*
 * Adds nothing to the shared age-check logic beyond keeping the menu hidden and discard off. It
 * gets IsSuccess through the inherited Prepare when VerifyNow navigates here.
 */
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.Translations;
using MvvmCross.Plugin.Messenger;

namespace Velrenia.MyScan.Shared.ViewModels
{
    public class AgeRestrictionHowToDialogModel : AgeRestrictionBaseModel
    {
        public override bool HasMenu
        {
            get { return false; }
        }

        public override bool DiscardEnabled
        {
            get { return false; }
        }

        public AgeRestrictionHowToDialogModel(IUIFlowService uiFlowService, IMvxMessenger messenger) : base(uiFlowService, messenger)
        {
        }
    }
}
