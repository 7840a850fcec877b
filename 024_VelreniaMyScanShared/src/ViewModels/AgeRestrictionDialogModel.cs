/*
 * Drives the age restriction prompt. It adds the title, question and button texts, plus continue
 * and verify commands, to the shared age-check logic. Like the base, it hides the menu and
 * disables discard.
 */
using MvvmCross.Commands;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.Translations;
using MvvmCross.Plugin.Messenger;

namespace Velrenia.MyScan.Shared.ViewModels
{
    public class AgeRestrictionDialogModel : AgeRestrictionBaseModel
    {
        public IMvxAsyncCommand OnContinueShoppingButtonPressed { get; set; }

        public IMvxAsyncCommand OnVerifyNowButtonPressed { get; set; }

        public string AgeRestrictionTitle
        {
            get
            {
                return TextSource.GetText(TranslationKeys.AgeRestrictionTitle);
            }
        }

        public string AgeRestrictionQuestion
        {
            get
            {
                return TextSource.GetText(TranslationKeys.AgeRestrictionQuestion);
            }
        }

        public string ContinueShopping
        {
            get
            {
                return TextSource.GetText(TranslationKeys.ContinueShopping);
            }
        }

        /// <summary>
        /// This text property hides the inherited VerifyNow method, so on this type the name means
        /// the label. The navigation method is reached through an AgeRestrictionBaseModel
        /// reference.
        /// </summary>
        public string VerifyNow
        {
            get
            {
                return TextSource.GetText(TranslationKeys.VerifyNow);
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

        public AgeRestrictionDialogModel(IUIFlowService uiFlowService, IMvxMessenger messenger) : base(uiFlowService, messenger)
        {
        
        }
    }
}
