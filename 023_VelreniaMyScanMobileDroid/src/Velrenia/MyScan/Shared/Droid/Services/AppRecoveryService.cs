/*
 * Restores app state after a restart. It shows a loading popup through the messenger, reloads the
 * customer id into the shared Session and reads the stored basket id. Only when that basket id is
 * non-empty does it rebuild store data from saved preferences and ask the factory for an app
 * engine. If that succeeds, it either leaves the rescan screen to recover on its own or triggers
 * resuming the shopping trip. The dismiss message is sent after both branches, so the popup closes
 * whether or not a basket was found.
 */
using System;
using System.Threading.Tasks;
using Velrenia.MyScan.Mobile;
using Velrenia.MyScan.Mobile.Models;
using Velrenia.MyScan.Mobile.Services;
using Velrenia.MyScan.Shared.Messages;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.Utils;
using MvvmCross.Localization;
using MvvmCross.Plugin.Messenger;

namespace Velrenia.MyScan.Shared.Droid.Services
{
	class AppRecoveryService : IAppRecoveryService
	{
		/// <summary>
		/// Set to the runtime type name in the constructor, so a subclass logs under its own name.
		/// </summary>
		protected readonly string Tag;

		private readonly IMobileResumeTripService _resumeTripService;
		private readonly ILogService _logService;
		private readonly IMvxMessenger _notificationService;
		private readonly ISharedPreferencesService _sharedPreferencesService;
		private readonly IMobileAppEngineFactory _mobileAppEngineFactory;
		private readonly ISettingsService _settingsService;

		/// <summary>
		/// Each access builds a new binder, so the two GetText calls for the loading popup use two
		/// separate instances.
		/// </summary>
		IMvxLanguageBinder _textSource =>
			new MvxLanguageBinder(AppConstants.GeneralNamespace, "Translations");

		/// <summary>
		/// Every dependency is required, and a null argument throws ArgumentNullException at
		/// construction.
		/// </summary>
		public AppRecoveryService(IMobileResumeTripService resumeTripService,
			ILogService logService,
			IMvxMessenger notificationService,
			ISharedPreferencesService sharedPreferencesService,
			IMobileAppEngineFactory mobileAppEngineFactory,
			ISettingsService settingsService)
		{
			_resumeTripService = resumeTripService ?? throw new ArgumentNullException(nameof(resumeTripService));
			_logService = logService ?? throw new ArgumentNullException(nameof(logService));
			_notificationService = notificationService ?? throw new ArgumentNullException(nameof(notificationService));
			_sharedPreferencesService = sharedPreferencesService ??
									throw new ArgumentNullException(nameof(sharedPreferencesService));
			_mobileAppEngineFactory = mobileAppEngineFactory ?? throw new ArgumentNullException(nameof(mobileAppEngineFactory));
			_settingsService = settingsService ?? throw new ArgumentNullException(nameof(settingsService));

			Tag = GetType().Name;
		}

		public async Task RecoverAppAsync(bool isRescanScreenRecovered)
		{
			_logService.LogWriter(Tag, $"{nameof(RecoverAppAsync)}: Begin");

			_notificationService.Publish(
				new DisplayProgresPopupMessage(this,
					new DisplayAlertPopupEventArgs(null, null, _textSource.GetText(Translations.TranslationKeys.GenericLoading),
						_textSource.GetText(Translations.TranslationKeys.GenericPleaseWait), null, null, null, null, null,
						false)));

			ReloadSessionData(out var basketId);
			// A null basketId gives a null length, and that compares false, so null and "" both
			// skip recovery.
			if (basketId?.Length > 0)
			{
				var serverUri = _sharedPreferencesService.Get(SharedPreferencesKeysConstants.ServerUri, string.Empty);
				var storeId = _sharedPreferencesService.Get(SharedPreferencesKeysConstants.StoreId, string.Empty);
				// Only the server URI and store id are restored, and the other four fields are
				// empty strings. A preference that is missing also comes back as an empty string.
				var storeData = new StoreData(
					serverUri,
					storeId,
					string.Empty,
					string.Empty,
					string.Empty,
					string.Empty);

				// The call is awaited, so the engine creation has finished before the trip is
				// resumed.
				var factoryResult = await _mobileAppEngineFactory.TryCreateAppEngineAsync(storeData);

				if (factoryResult)
				{
					// For a recovered rescan screen, nothing is triggered here and only a log line
					// records it.
					if (isRescanScreenRecovered)
					{
						_logService.LogWriter(Tag, $"{nameof(RecoverAppAsync)}: Rescan screen will be recovered");
					}
					else
					{
						_resumeTripService.TriggerResumeShoppingTrip();
					}
				}
				else
				{
					_logService.LogWriter(Tag, $"{nameof(RecoverAppAsync)}: AppEngine could not be initialized.");
				}
			}

			// This also runs on the empty-basket and failed-engine paths, so the popup opened
			// above is always closed when no exception is thrown.
			_notificationService.Publish(
				new DismissProgressPopupMessage(this,
					new DisplayAlertPopupEventArgs(null, null, null, null, null, null, null, null, null, false)));

			_logService.LogWriter(Tag, $"{nameof(RecoverAppAsync)}: End");
		}

		// Reload only the data required for ResumeShoppingTrip
		private void ReloadSessionData(out string basketId)
		{
			// The customer id is written into the Session singleton before the basket id is read.
			_settingsService.LoadCustomerId(out var customerId);
			Session.Instance.CustomerId = customerId;
			_logService.LogWriter(Tag, $"{nameof(ReloadSessionData)}:: CustomerId {Session.Instance.CustomerId}");

			basketId = _sharedPreferencesService.Get(SharedPreferencesKeysConstants.ShoppingBasketId, string.Empty);
			_logService.LogWriter(Tag, $"{nameof(ReloadSessionData)}:: BasketId {basketId}");
		}
	}
}
