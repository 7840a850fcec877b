/*
 * Makes the soft scan button always visible and binds its click to a command that opens the
 * scanner. Apply lets the base class set up the bind source, then assigns SoftButtonScanClicked an
 * async command built by CreateScanAndReturn. The command shows an alert when the scan is canceled
 * or fails; any other result is not handled here.
 */
using System;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Localization;
using MvvmCross.Plugin.Messenger;
using Velrenia.MyScan.Shared;
using Velrenia.MyScan.Shared.Messages;
using Velrenia.MyScan.Shared.Services;
using Velrenia.MyScan.Shared.Translations;

namespace Velrenia.MyScan.Mobile.Services
{
    public class MobileSoftScanButtonBindingService : BaseSoftScanButtonBindService
    {
        private readonly IUseScannerService _scanner;
        private readonly IDialogService _dialog;

        /// <summary>
        /// Builds a new language binder on each access.
        /// </summary>
        public IMvxLanguageBinder TextSource => new MvxLanguageBinder(AppConstants.GeneralNamespace, "Translations");

        public MobileSoftScanButtonBindingService(IUseScannerService scanner, IDialogService dialog)
        {
            _scanner = scanner ?? throw new ArgumentNullException(nameof(scanner));
            _dialog = dialog ?? throw new ArgumentNullException(nameof(dialog));

        }

        public override bool SoftButtonVisible => true;

        public override void Apply<T>(T visibilitySource)
        {
            base.Apply(visibilitySource);
            // Each Apply creates a fresh command that captures this particular source.
            visibilitySource.SoftButtonScanClicked = new MvxAsyncCommand(CreateScanAndReturn(visibilitySource));
        }

        private Func<Task> CreateScanAndReturn<T>(T visibilitySource) where T : ISoftScanButtonBindSource
        {
            return async () =>
            {
                // Uses the source's own instructions when set, otherwise the translated default
                // text.
                var input = new ScannerInput(visibilitySource.ScanInstructions ??
                                             this.TextSource.GetText(TranslationKeys.MobileScannerScreenInstructions));
                var result = await this._scanner.Scan(input);

                // Reads as (non-null and Canceled) or Error; a null result matches neither and
                // shows no alert.
                if (result != null && result.State == ScannerResultState.Canceled ||
                    result?.State == ScannerResultState.Error)
                {
                    // The messenger is resolved from the IoC container at the moment of failure
                    // rather than injected.
                    Mvx.IoCProvider.Resolve<IMvxMessenger>().Publish(new DisplayAlertPopupMessage(this,
                        new DisplayAlertPopupEventArgs(
                            null,
                            null,
                            this.TextSource.GetText(TranslationKeys.GenericErrorSomethingWentWrong),
                            this.TextSource.GetText(TranslationKeys.GenericErrorMessageInvalidBarcode),
                            this.TextSource.GetText(TranslationKeys.GenericContinue))));                
                }
            };
        }
    }
}
