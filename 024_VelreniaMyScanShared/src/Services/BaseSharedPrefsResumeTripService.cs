/*
 * Stores resume-trip state in shared preferences and reads it back to decide whether an
 * interrupted session can continue. The cache methods write customer, language, store, server URI
 * and basket id under fixed keys. ClearResumeTripData overwrites every one of those keys, plus the
 * rescan barcode, with an empty string. Subclasses call ShouldResumeRescanTrip and
 * AbleToResumeTrip, which treat a non-empty rescan barcode or basket id as a cached session.
 */
using System;
using Velrenia.MyScan.Core.Baskets;
using Velrenia.MyScan.Core.Logging;
using MvvmCross.Commands;
using MvvmCross.Localization;
using MvvmCross.Plugin.Messenger;
using Velrenia.MyScan.Shared.Utils;

namespace Velrenia.MyScan.Shared.Services
{
    public abstract class BaseSharedPrefsResumeTripService : IResumeTripService
    {
        /// <summary>
        /// Holds the runtime type name, so a subclass gets its own name rather than this base
        /// class's name.
        /// </summary>
        protected readonly string Tag;

        protected readonly ISharedPreferencesService SharedPreferencesService;
        protected readonly ILogService LogService;
        protected readonly IMvxMessenger NotificationService;
        /// <summary>
        /// A new binder is built on every access, because nothing is cached here.
        /// </summary>
        protected IMvxLanguageBinder TextSource => new MvxLanguageBinder(AppConstants.GeneralNamespace, "Translations");

        /// <summary>
        /// These settable commands are never assigned or invoked by this class.
        /// </summary>
        public IMvxCommand GoToRescanScreenCommand { get; set; }

        public IMvxCommand GoToSetStoreScreenCommand { get; set; }

        public IMvxCommand GoToCartScreenCommand { get; set; }

        public IMvxCommand GoToWelcomeScreenCommand { get; set; }

        public BaseSharedPrefsResumeTripService(ISharedPreferencesService sharedPreferencesService, ILogService logService,
            IMvxMessenger notificationService, IUIFlowService uiFlowService)
        {
            SharedPreferencesService = sharedPreferencesService ?? throw new ArgumentNullException(nameof(sharedPreferencesService));
            LogService = logService ?? throw new ArgumentNullException(nameof(logService));
            NotificationService = notificationService ?? throw new ArgumentNullException(nameof(notificationService));
            Tag = GetType().Name;
            // Runs last, after every field above is set, so the flow service receives a fully
            // built instance.
            uiFlowService.ApplyFlowIfRegistred(this);
        }

        #region Shopping cache

        /// <summary>
        /// Writes four of the keys and leaves ServerUri as it is, so ServerUri keeps whatever
        /// CacheStoreData last stored. Both methods write StoreId, and the later call wins.
        /// </summary>
        public void CacheResumeBasketData(BasketStartData basketStartData)
        {
            SharedPreferencesService.Put(SharedPreferencesKeysConstants.CustomerId, basketStartData.CustomerId);
            SharedPreferencesService.Put(SharedPreferencesKeysConstants.Language, basketStartData.Language);
            SharedPreferencesService.Put(SharedPreferencesKeysConstants.StoreId, basketStartData.StoreId);
            SharedPreferencesService.Put(SharedPreferencesKeysConstants.ShoppingBasketId, basketStartData.BasketId);
        }

        public void CacheStoreData(string storeId, string serverUri)
        {
            SharedPreferencesService.Put(SharedPreferencesKeysConstants.StoreId, storeId);
            SharedPreferencesService.Put(SharedPreferencesKeysConstants.ServerUri, serverUri);
        }

        /// <summary>
        /// Writes empty strings instead of removing keys. The readers below test with
        /// IsNullOrEmpty, so after this call both ShouldResumeRescanTrip and AbleToResumeTrip
        /// return false.
        /// </summary>
        public void ClearResumeTripData()
        {
            SharedPreferencesService.Put(SharedPreferencesKeysConstants.CustomerId, string.Empty);
            SharedPreferencesService.Put(SharedPreferencesKeysConstants.Language, string.Empty);
            SharedPreferencesService.Put(SharedPreferencesKeysConstants.StoreId, string.Empty);
            SharedPreferencesService.Put(SharedPreferencesKeysConstants.ServerUri, string.Empty);
            SharedPreferencesService.Put(SharedPreferencesKeysConstants.ShoppingBasketId, string.Empty);
            SharedPreferencesService.Put(SharedPreferencesKeysConstants.PosRescanBarcode, string.Empty);
        }

        /// <summary>
        /// Returns true only when the rescan barcode key holds a non-empty string; a missing key
        /// falls back to the empty default. Both branches log, with "rescan" filled into the
        /// template, for example "A session in a rescan state has been found in cache."
        /// </summary>
        protected bool ShouldResumeRescanTrip()
        {
            var shouldResume = !string.IsNullOrEmpty(SharedPreferencesService.Get(SharedPreferencesKeysConstants.PosRescanBarcode, string.Empty));

            if (shouldResume)
            {
                LogService.LogWriter(nameof(BaseSharedPrefsResumeTripService), $"ShouldResumeRescanTrip: {string.Format(ShouldResumeTripTemplateMessage, "rescan")}");
                return shouldResume;
            }

            LogService.LogWriter(nameof(BaseSharedPrefsResumeTripService), $"ShouldResumeRescanTrip: {string.Format(ShouldNotResumeTripTemplateMessage, "rescan")}");

            return shouldResume;
        }

        /// <summary>
        /// Returns the empty string when nothing is cached, which matches the false case of
        /// ShouldResumeRescanTrip.
        /// </summary>
        protected string GetResumedRescanBarcode()
        {
            return SharedPreferencesService.Get(SharedPreferencesKeysConstants.PosRescanBarcode, string.Empty);
        }

        /// <summary>
        /// Protected entry point that forwards to the private check below.
        /// </summary>
        protected bool AbleToResumeTrip(out BasketContinueData basketContinueData)
        {
            return ShouldResumeTrip(out basketContinueData);
        }

        /// <summary>
        /// The basket id alone decides the result. Customer, language and store are read as they
        /// are and may be empty. On false, basketContinueData stays null, and only the true path
        /// writes a log entry.
        /// </summary>
        private bool ShouldResumeTrip(out BasketContinueData basketContinueData)
        {
            basketContinueData = null;
            var shouldResume = false;

            if (!string.IsNullOrEmpty(SharedPreferencesService.Get(SharedPreferencesKeysConstants.ShoppingBasketId, string.Empty)))
            {
                basketContinueData = new BasketContinueData(SharedPreferencesService.Get(SharedPreferencesKeysConstants.CustomerId, string.Empty),
                    SharedPreferencesService.Get(SharedPreferencesKeysConstants.Language, string.Empty),
                    SharedPreferencesService.Get(SharedPreferencesKeysConstants.StoreId, string.Empty),
                    SharedPreferencesService.Get(SharedPreferencesKeysConstants.ShoppingBasketId, string.Empty));

                shouldResume = true;

                LogService.LogWriter(nameof(BaseSharedPrefsResumeTripService), $"ShouldResumeTrip: {string.Format(ShouldResumeTripTemplateMessage, "valid")}");
            }

            return shouldResume;
        }

        #endregion

        #region Messages

        /// <summary>
        /// These templates have a {0} placeholder that string.Format fills with a state word such
        /// as "rescan" or "valid".
        /// </summary>
        protected readonly string ShouldResumeTripTemplateMessage = "A session in a {0} state has been found in cache.";
        protected readonly string ShouldNotResumeTripTemplateMessage = "There is no cached session in a {0} state.";

        #endregion
    }
}
