/*
 * Provides the finished title and info texts plus a close command, for a dialog without a menu and
 * with discard disabled. Unlike the other age check dialogs, it derives straight from
 * BaseViewModel, so it has no messenger, Prepare or popups.
 */
using MvvmCross.Commands;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.Translations;

namespace Velrenia.MyScan.Shared.ViewModels
{
    public class AgeRestrictionFinishedDialogModel : BaseViewModel
    {
        public IMvxAsyncCommand OnCloseButtonPressed { get; set; }

        public string AgeRestrictionFinishedTitle
        {
            get
            {
                return TextSource.GetText(TranslationKeys.AgeRestrictionFinishedTitle);
            }
        }

        public string AgeRestrictionFinishedInfo
        {
            get
            {
                return TextSource.GetText(TranslationKeys.AgeRestrictionFinishedInfo);
            }
        }

        public override bool HasMenu
        {
            get { return false; }
        }

        public override bool DiscardEnabled
        {
            get { return false; }
        }

        public AgeRestrictionFinishedDialogModel(IUIFlowService uiFlowService) : base(uiFlowService)
        {
        }
    }
}
