/*
 * Resumes an interrupted shopping trip, either by sending the user to the rescan screen or by
 * asking the core basket to continue from saved data. TriggerResumeShoppingTrip subscribes
 * OnBasketContinued and OnBasketContinueFailed just before calling Basket.Continue. Each handler
 * unsubscribes both when it finishes, so one trigger is answered by one outcome. The
 * _appIsRecovered flag is set before Continue and read by both handlers. It chooses between a
 * silent recovery path and a path with a progress popup and follow-up navigation.
 */
using Velrenia.MyScan.Shared;
using Velrenia.MyScan.Shared.Messages;
using Velrenia.MyScan.Shared.Models;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.Translations;
using MvvmCross.Plugin.Messenger;
using Velrenia.MyScan.Core.Baskets;

namespace Velrenia.MyScan.Mobile.Services
{
    public class MobileSharedPrefsResumeTripService : BaseSharedPrefsResumeTripService, IMobileResumeTripService
    {
        /// <summary>
        /// True when the resume runs without a progress dialog; both basket handlers read it to
        /// pick their path.
        /// </summary>
        private bool _appIsRecovered = false;

        public MobileSharedPrefsResumeTripService(
            ISharedPreferencesService sharedPreferencesService, ILogService logService,
            IMvxMessenger notificationService, IUIFlowService uiFlowService) : base(sharedPreferencesService, logService, notificationService, uiFlowService) { }

        public void TriggerResumeShoppingTrip(bool shouldShowProgressDialog = true)
        {
            // A pending rescan takes priority; in that case the basket is not continued and no
            // handlers are registered.
            if (ShouldResumeRescanTrip())
            {
                var rescanParamModel = new RescanParamsModel(GetResumedRescanBarcode());
                this.LogService.LogWriter(this.Tag, "TriggerResumeShoppingTrip: Navigate to Rescan screen! POSRescanBarcode: " + rescanParamModel.PosRescanBarcode);
                base.GoToRescanScreenCommand.Execute(rescanParamModel);
                return;
            }

            if (AbleToResumeTrip(out var basketContinueData))
            {
                // Handlers are attached before Continue so that a result raised while Continue
                // runs still reaches them.
                RegisterBasketStartEvents();
                if (shouldShowProgressDialog)
                {
                    // With the dialog shown, the handlers later dismiss it and navigate to cart or
                    // welcome. Without it, a success keeps the current screen and a failure goes
                    // to store selection.
                    _appIsRecovered = false;
                    this.NotificationService.Publish(
                        new DisplayProgresPopupMessage(
                            this,
                            new DisplayAlertPopupEventArgs(
                                null,
                                null,
                                this.TextSource.GetText(TranslationKeys.GenericLoading),
                                this.TextSource.GetText(TranslationKeys.GenericPleaseWait))));
                }
                else
                {
                    _appIsRecovered = true;
                }
                Session.CoreAppEngine.Basket.Continue(basketContinueData);
            }
        }

        private void OnBasketContinueFailed(object sender, BasketContinueFailedEventArgs e)
        {
            this.LogService.LogWriter(this.Tag, this.GetType().Name + "::OnBasketContinueFailed: Shopping trip resume failed!");

            // Silent recovery has no popup to dismiss or retry from, so a failure falls back to
            // the store selection screen.
            if (_appIsRecovered)
            {
                this.LogService.LogWriter(this.Tag, this.GetType().Name + "::OnBasketContinueFailed: Navigate to SetStore screen!");
                base.GoToSetStoreScreenCommand.Execute();
            }
            else
            {
                // The progress popup is dismissed first so it does not stay up behind the error
                // alert.
                NotificationService.Publish(new DismissProgressPopupMessage(this, new DisplayAlertPopupEventArgs(null, null, null, null)));
                NotificationService.Publish(new DisplayAlertPopupMessage(this, new DisplayAlertPopupEventArgs(
                            null,
                            null,
                            this.TextSource.GetText(TranslationKeys.GenericErrorBasketNotStarted),
                            string.Format(this.TextSource.GetText(TranslationKeys.GenericErrorStartingBasket), e.BasketData),
                            this.TextSource.GetText(TranslationKeys.GenericRetry),
                            this.TextSource.GetText(TranslationKeys.GenericCancel),
                            null,
                            () =>
                            {
                                // Removing the handlers first keeps the re-registration in
                                // TriggerResumeShoppingTrip to one subscription each. The retry
                                // runs with the progress dialog because the default argument is
                                // true.
                                UnregisterBasketStartEvents();
                                TriggerResumeShoppingTrip();
                            },
                            null),
                        null));
            }

            // Runs on both branches, so a later Continue result does not reach these handlers
            // until the next trigger registers them again.
            UnregisterBasketStartEvents();
        }

        private void OnBasketContinued(object sender, BasketContinuedEventArgs e)
        {
            this.LogService.LogWriter(this.Tag, this.GetType().Name + "::OnBasketContinued: Shopping trip resumed!");

            if (_appIsRecovered)
            {
                this.LogService.LogWriter(this.Tag,this.GetType().Name + "::OnBasketContinued: App is recovered and will be resumed on the last visible screen");
            }
            else
            {
                // Items are loaded before the dismiss callback reads CartItems to choose the
                // target screen.
                Session.Instance.LoadItems();

                NotificationService.Publish(new DismissProgressPopupMessage(
                    sender: this,
                    eventArgs: new DisplayAlertPopupEventArgs(
                        popupTransitionCompletedAction: () =>
                        {
                            // Example: two cart items lead to the cart screen, while a null or
                            // empty list leads to the welcome screen.
                            if (Session.Instance.CartItems != null && Session.Instance.CartItems.Count > 0)
                            {
                                this.LogService.LogWriter(this.Tag, "OnBasketContinued: Navigate to cart screen");
                                base.GoToCartScreenCommand.Execute();
                            }
                            else
                            {
                                this.LogService.LogWriter(this.Tag, "OnBasketContinued: Navigate to welcome screen");
                                base.GoToWelcomeScreenCommand.Execute();
                            }
                        })));
            }

            UnregisterBasketStartEvents();
        }

        private void RegisterBasketStartEvents()
        {
            this.LogService.LogWriter(this.Tag, this.GetType().Name + "::RegisterBasketStartEvents: Register BasketStart events");
            Session.CoreAppEngine.Basket.Continued += OnBasketContinued;
            Session.CoreAppEngine.Basket.ContinueFailed += OnBasketContinueFailed;
        }

        private void UnregisterBasketStartEvents()
        {
            // Skips removal when the engine or its basket is null, a case that registration does
            // not check.
            if (Session.CoreAppEngine?.Basket != null)
            {
                this.LogService.LogWriter(this.Tag, this.GetType().Name + "::UnregisterBasketStartEvents: Unregister BasketStart events");
                Session.CoreAppEngine.Basket.Continued -= OnBasketContinued;
                Session.CoreAppEngine.Basket.ContinueFailed -= OnBasketContinueFailed;
            }
        }
    }
}
