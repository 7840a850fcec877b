/*
 * Base class for the app's view models. Services come from the MvvmCross IoC container the first
 * time they are read and are then kept in private fields, except ApplicationInformation, which is
 * resolved on every read. Alerts go out as messenger messages, and subscriptions made through
 * Subscribe<T> are stored by message type name so Unsubscribe<T> can find them. On ViewAppeared
 * the class dismisses any progress popup, runs RegisterEvents once, and records its type as the UI
 * flow's previous view model. ViewDisappeared runs UnRegisterEvents and allows registration again
 * on the next appearance.
 */
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Commands;
using MvvmCross.Localization;
using MvvmCross.Navigation;
using MvvmCross.Plugin.JsonLocalization;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Velrenia.Logging;
using Velrenia.MyScan.Core.AppEngine;
using Velrenia.MyScan.Shared.Enums;
using Velrenia.MyScan.Shared.Helpers;
using Velrenia.MyScan.Shared.Messages;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.Translations;
using System;
using System.Collections.Generic;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.Baskets.Data;

namespace Velrenia.MyScan.Shared.ViewModels
{
    public class BaseViewModel : MvxViewModel
    {
        protected const string DisableKioskBarcodeText = "DisableKiosk";
        private ILogService _logService;
        private IDialogService _dialogService;
        /// <summary>
        /// Keyed by the message type's simple Name, so only one subscription per message type is
        /// held: a second Subscribe&lt;T&gt; for the same T makes Dictionary.Add throw
        /// ArgumentException.
        /// </summary>
        private Dictionary<string, MvxSubscriptionToken> _tokens;
        private IMvxMessenger _notificationService;
        private IErrorHandlerService _errorHandlerService;
        /// <summary>
        /// Stops RegisterEvents from running twice when ViewAppeared fires again without a
        /// ViewDisappeared in between.
        /// </summary>
        private bool _eventsAreRegistered;
        private ISharedPreferencesService _sharedPreferencesService;

        public string Tag { get; }
        public IMvxAsyncCommand GoToScreensaverScreenCommand { get; set; }

        /// <summary>
        /// Builds a new binder on every read, so raising a change for TextSource makes bindings
        /// pick up texts from whatever resources are currently loaded.
        /// </summary>
        public IMvxLanguageBinder TextSource
            => new MvxLanguageBinder(AppConstants.GeneralNamespace, "Translations");

        protected ILogService LogService => _logService ?? (_logService = Mvx.IoCProvider.Resolve<ILogService>());

        protected IDialogService DialogService => _dialogService ?? (_dialogService = Mvx.IoCProvider.Resolve<IDialogService>());

        protected ISharedPreferencesService SharedPreferencesService => _sharedPreferencesService ?? (_sharedPreferencesService = Mvx.IoCProvider.Resolve<ISharedPreferencesService>());
        public IMvxMessenger NotificationService => _notificationService ?? (_notificationService = Mvx.IoCProvider.Resolve<IMvxMessenger>());

        protected IErrorHandlerService ErrorHandlerService => _errorHandlerService ?? (_errorHandlerService = Mvx.IoCProvider.Resolve<IErrorHandlerService>());

        /// <summary>
        /// Read through the Session singleton rather than cached, so it always reflects the
        /// session's current engine.
        /// </summary>
        public IAppEngine CoreAppEngine => Session.CoreAppEngine;
        public IApplicationInformation ApplicationInformation => Mvx.IoCProvider.Resolve<IApplicationInformation>();

        public virtual bool HasMenu => false;
        public virtual bool DiscardEnabled => false;

        public virtual string DiscardButtonText => String.Empty;
        public Version Version => ApplicationInformation.Version;
        public bool IsEnterpriseDevice { get; }

        /// <summary>
        /// Tag takes the runtime type name, so derived classes log under their own name.
        /// UiFlowService is assigned before ApplyFlowIfRegistred so the flow can use it, but
        /// IsEnterpriseDevice is still false during that call.
        /// </summary>
        public BaseViewModel(IUIFlowService uiFlowService)
        {
            Tag = GetType().Name;
            UiFlowService = uiFlowService;
            uiFlowService.ApplyFlowIfRegistred(this);
            IsEnterpriseDevice = Session.Instance.IsEnterpriseDevice;
        }

        /// <summary>
        /// Returns null for a reference type that is not registered, instead of throwing as Resolve
        /// would, and logs the miss.
        /// </summary>
        protected T ResolveOptionalDependency<T>() where T : class
        {
            if (!Mvx.IoCProvider.TryResolve(out T concreteImplementation))
            {
                concreteImplementation = default;
                LogService.LogWriter(Tag, "Could not resolve dependency of type T, default for type will be used.");
            }

            return concreteImplementation;
        }

        /// <summary>
        /// Shows an alert only when the session does not suppress age messages and the added item
        /// requires verification; the required age goes into the translated message, or 0 when the
        /// item has no attributes.
        /// </summary>
        protected void AgeVerification(ItemAddedEventArgs addedArgs)
        {
            if (Session.Instance.SuppressAgeLimitationMessages)
            {
                return;
            }

            if (addedArgs?.AgeVerificationRequired == true)
            {
                var item = addedArgs?.Item;
                LogService.LogWriter("Item:" + item.Barcode + " with age restriction:" + (item?.Attributes?.AgeRequired ?? 0));
                NotificationService.Publish(new DisplayAlertPopupMessage(this,
                    new DisplayAlertPopupEventArgs(null,
                                                   null,
                                                   TextSource.GetText(TranslationKeys.GenericAgeRestrictionTitle),
                                                   String.Format(TextSource.GetText(TranslationKeys.GenericAgeRestrictionMessage), item?.Attributes?.AgeRequired ?? 0),
                                                   TextSource.GetText(TranslationKeys.GenericOk))));
            }
        }

        public IUIFlowService UiFlowService { get; }

        /// <summary>
        /// Creates the token dictionary on first use; keeping the token lets Unsubscribe&lt;T&gt;
        /// detach the same handler later.
        /// </summary>
        protected void Subscribe<T>(Action<T> handler) where T : MvxMessage
        {
            if (_tokens == null)
            {
                _tokens = new Dictionary<string, MvxSubscriptionToken>();
            }

            var token = NotificationService.Subscribe(handler);
            _tokens.Add(typeof(T).Name, token);
        }

        /// <summary>
        /// Throws KeyNotFoundException if T was never subscribed, and NullReferenceException if no
        /// Subscribe call has been made yet, since _tokens is still null.
        /// </summary>
        protected void Unsubscribe<T>() where T : MvxMessage
        {
            NotificationService.Unsubscribe<T>(_tokens[typeof(T).Name]);
            _tokens.Remove(typeof(T).Name);
        }

        /// <summary>
        /// Publishes one alert popup per item message. For Number 7 the title key is the prefix +
        /// "007" + the suffix.
        /// </summary>
        public void CheckItemMessages(AbstractItem item)
        {
            if (item?.Messages == null || item.Messages.Count <= 0)
            {
                return;
            }

            foreach (var message in item.Messages)
            {
                var iItemMessageTitleKey = TranslationKeys.GenericLidItemMessage + message.Value.Number.ToString("D3") + TranslationKeys.GenericLidItemMessageTitle;
                var iItemMessageTitle = TextSource.GetText(iItemMessageTitleKey);
                // A lookup result that contains the key itself, or is empty, is treated as a
                // missing translation, and the popup gets a null title.
                if (iItemMessageTitle.Contains(iItemMessageTitleKey) || iItemMessageTitle.Length == 0)
                {
                    iItemMessageTitle = null;
                }

                NotificationService.Publish(new DisplayAlertPopupMessage(this,
                                                                         new DisplayAlertPopupEventArgs(null,
                                                                                                        null,
                                                                                                        iItemMessageTitle,
                                                                                                        TextSource.GetLidMessageTranslation(message.Value),
                                                                                                        TextSource.GetText(TranslationKeys.GenericOk))));
            }
        }

        /// <summary>
        /// Loads the resource set named by the enum's ToString, then raises TextSource so bound
        /// texts refresh in the new language.
        /// </summary>
        internal void SetTextProviderBuilderLanguage(Languages language)
        {
            var textProviderBuilder = Mvx.IoCProvider.Resolve<IMvxTextProviderBuilder>();
            textProviderBuilder.LoadResources(language.ToString());

            RaisePropertyChanged(() => TextSource);
        }

        public override void ViewAppeared()
        {
            // Dismisses any progress popup left open by the previous screen before this view
            // starts.
            NotificationService.Publish(new DismissProgressPopupMessage(this,
                new DisplayAlertPopupEventArgs(null, null, null, null, null)));
            base.ViewAppeared();

            if (!_eventsAreRegistered)
            {
                RegisterEvents();
                _eventsAreRegistered = true;
            }

            // Set on every appearance, so the flow service always holds the type of the most
            // recently shown view model.
            UiFlowService.PreviousViewModel = GetType();
        }

        public override void ViewDisappeared()
        {
            // Always unregisters, and clears the flag so the next ViewAppeared registers again.
            UnRegisterEvents();
            _eventsAreRegistered = false;
            base.ViewDisappeared();
        }

        /// <summary>
        /// Hook for overrides; derived classes attach handlers here and should call base.
        /// </summary>
        protected virtual void RegisterEvents()
        {
            LogService.LogWriter(Tag, "RegisterEvents", LogLevel.Trace);
        }

        protected virtual void UnRegisterEvents()
        {
            LogService.LogWriter(Tag, "UnRegisterEvents", LogLevel.Trace);
        }

        public void Log(string message)
        {
            // Writes without Tag, unlike the other log calls in this class.
            LogService.LogWriter(message, LogLevel.Trace);
        }
    }
}
