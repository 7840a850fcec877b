/*
 * Provides shared logic for the age check dialogs. A bool success flag arrives through Prepare and
 * is passed on when VerifyNow navigates to the how-to dialog. Loading and error popups are
 * published as messenger messages rather than shown directly, and the error popup carries
 * RemoveItem and OnErrorConfirmation as callbacks. Both callbacks end by running
 * ReturnToCartCommand when one has been assigned.
 */
using System.Linq;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Velrenia.MyScan.Shared.Messages;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.Translations;

namespace Velrenia.MyScan.Shared.ViewModels
{
    public class AgeRestrictionBaseModel : BaseViewModel, IMvxViewModel<bool>
    {
        private IMvxMessenger _messenger;

        public IMvxAsyncCommand OnCancelButtonPressed { get; set; }

        public IMvxAsyncCommand OnFinishCommand { get; set; }

        public IMvxAsyncCommand ReturnToCartCommand { get; set; }

        public bool IsSuccess { get; set; }

        public string AgeRestrictionHowToTitle
        {
            get
            {
                return TextSource.GetText(TranslationKeys.AgeRestrictionHowToTitle);
            }
        }

        public string AgeRestrictionFinishedTitle
        {
            get
            {
                return TextSource.GetText(TranslationKeys.AgeRestrictionFinishedTitle);
            }
        }

        public string AgeRestrictionHowToInfo
        {
            get
            {
                return TextSource.GetText(TranslationKeys.AgeRestrictionHowToInfo);
            }
        }

        public string AgeRestrictionError
        {
            get
            {
                return TextSource.GetText(TranslationKeys.AgeRestrictionError);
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

        /// <summary>
        /// Resolved from the container on every access rather than stored.
        /// </summary>
        private IMvxNavigationService NavigationService
        {
            get { return Mvx.IoCProvider.Resolve<IMvxNavigationService>(); }
        }

        public AgeRestrictionBaseModel(IUIFlowService uiFlowService, IMvxMessenger messenger) : base(uiFlowService)
        {
            _messenger = messenger;
        }

        public void ShowLoading()
        {
            // The progress popup carries only the please-wait title and the loading text;
            // HideLoading sends arguments that are all null and false.
            var args = new DisplayAlertPopupEventArgs(null, null,
                TextSource.GetText(TranslationKeys.GenericPleaseWait),
                TextSource.GetText(TranslationKeys.AgeRestrictionLoadingInfo),
                null, null, null, null, null, false);
            _messenger.Publish(new DisplayProgresPopupMessage(this, args));
        }

        public void HideLoading()
        {
            var args = new DisplayAlertPopupEventArgs(null, null, null, null, null, null, null, null, null, false);
            _messenger.Publish(new DismissProgressPopupMessage(this, args));
        }

        public void ShowErrorDialog()
        {
            // The remove-item and OK labels are passed alongside the RemoveItem and
            // OnErrorConfirmation callbacks.
            var args = new DisplayAlertPopupEventArgs(null, null,
                AgeRestrictionFinishedTitle,
                AgeRestrictionError,
                TextSource.GetText(TranslationKeys.GenericRemoveItem),
                TextSource.GetText(TranslationKeys.GenericOk),
                null,
                RemoveItem,
                OnErrorConfirmation,
                false);
            _messenger.Publish(new DisplayAlertPopupMessage(this, args, null));
        }

        private void RemoveItem()
        {
            // Takes the final item of a freshly built uncompressed view, not the selected item;
            // Last() throws InvalidOperationException when the view has no items.
            var lastItem = CoreAppEngine.Basket.CreateUncompressedView(null).Items.Last();
            CoreAppEngine.Basket.Remove(lastItem);
            // The returned task is not awaited, and nothing happens when the command is
            // unassigned.
            ReturnToCartCommand?.ExecuteAsync();
        }

        private void OnErrorConfirmation()
        {
            ReturnToCartCommand?.ExecuteAsync();
        }

        public void VerifyNow()
        {
            // Passes IsSuccess as the bool parameter, which the new how-to instance stores through
            // its inherited Prepare.
            NavigationService.Navigate<AgeRestrictionHowToDialogModel, bool>(IsSuccess);
        }

        /// <summary>
        /// MvvmCross navigation calls this with the bool parameter before the view model is shown.
        /// </summary>
        public void Prepare(bool parameter)
        {
            IsSuccess = parameter;
        }
    }
}
