/*
 * View model for one row of a two-column advertisement table. Each column holds a media URI, a
 * media type and optional image bytes, and computed flags from these tell the view whether to show
 * the image, a loading indicator or a no-media label. Pressing a column runs that column's
 * command, which packs its bytes, URI and type into AdvertisementArgs and passes them to
 * DisplayAdvertisementCommand. The owner must assign DisplayAdvertisementCommand before any press.
 */
using MvvmCross.Commands;
using Velrenia.MyScan.Shared.ViewModels;
using Velrenia.MyScan.Shared.Services;
using System;
using Velrenia.MyScan.Shared.Translations;
using MvvmCross.Localization;
using Velrenia.MyScan.Shared;
using System.Threading.Tasks;
using Velrenia.MyScan.Core.MyPromo;

namespace Velrenia.MyScan.Mobile.ViewModels
{
    public class ItemDetailsExtraTableItemViewModel : BaseViewModel
    {
        /// <summary>
        /// Binder for current language
        /// </summary>
        IMvxLanguageBinder _textSource = new MvxLanguageBinder(AppConstants.GeneralNamespace, "Translations");
        /// <summary>
        /// Backing fields for the image-bytes properties; null means no image bytes have been set
        /// yet.
        /// </summary>
        byte[] _leftColumnImageBytes = null;
        byte[] _rightColumnImageBytes = null;

        public ItemDetailsExtraTableItemViewModel(IUIFlowService uiFlowService) : base(uiFlowService)
        {
            // Both press commands are built here, so they exist as soon as the row does.
            LeftColumnPressedCommand = new MvxAsyncCommand(OnLeftColumnPressedCommand);
            RightColumnPressedCommand = new MvxAsyncCommand(OnRightColumnPressedCommand);
        }

        private async Task OnLeftColumnPressedCommand()
        {
            // The args are built and the command executed on a thread-pool thread. The backing
            // field is read at press time, so bytes set later are picked up.
            await Task.Run(() =>
            {
                AdvertisementArgs args = new AdvertisementArgs();
                args.MediaImage = _leftColumnImageBytes;
                args.MediaUrl = LeftColumnMediaUri;
                args.MediaType = LeftColumnMediaType;

                DisplayAdvertisementCommand.Execute(args);
            });
        }

        private async Task OnRightColumnPressedCommand()
        {
            await Task.Run(() =>
            {
                AdvertisementArgs args = new AdvertisementArgs();
                args.MediaImage = _rightColumnImageBytes;
                args.MediaUrl = RightColumnMediaUri;
                args.MediaType = RightColumnMediaType;

                DisplayAdvertisementCommand.Execute(args);
            });
        }

        public IMvxAsyncCommand<AdvertisementArgs> DisplayAdvertisementCommand { get; set; }
        public IMvxAsyncCommand LeftColumnPressedCommand { get; set; }
        public IMvxAsyncCommand RightColumnPressedCommand { get; set; }
        public string LeftColumnAdvertisementId { get; set; }
        public string LeftColumnMediaUri { get; set; }
        public string RightColumnAdvertisementId { get; set; }
        public string RightColumnMediaUri { get; set; }
        public AdvertisementMediaType LeftColumnMediaType { get; set; }
        public AdvertisementMediaType RightColumnMediaType { get; set; }
        /// <summary>
        /// Only the right column can be hidden, and only when its URI is null, empty or whitespace.
        /// </summary>
        public bool RightColumnVisible => !String.IsNullOrWhiteSpace(RightColumnMediaUri);
        /// <summary>
        /// True for an Image-type column even while its bytes are still null, or for any type once
        /// bytes exist.
        /// </summary>
        public bool LeftColumnImageVisible => (LeftColumnMediaType == AdvertisementMediaType.Image || LeftColumnImageBytes != null);
        public bool RightColumnImageVisible => (RightColumnMediaType == AdvertisementMediaType.Image || RightColumnImageBytes != null); 
        /// <summary>
        /// Example: type Video, URI "a", bytes null gives true. Setting bytes then turns this false
        /// and LeftColumnImageVisible true.
        /// </summary>
        public bool LeftColumnActivityIndicatorVisible => (LeftColumnMediaType != AdvertisementMediaType.Image &&
                                                          !String.IsNullOrWhiteSpace(LeftColumnMediaUri) &&
                                                          LeftColumnImageBytes == null);
        public bool RightColumnActivityIndicatorVisible => (RightColumnMediaType != AdvertisementMediaType.Image &&
                                                           !String.IsNullOrWhiteSpace(RightColumnMediaUri) &&
                                                           RightColumnImageBytes == null);
        /// <summary>
        /// The label shows only for a non-Image type with null bytes, including when the URI is
        /// blank.
        /// </summary>
        public bool IsLeftColumnNoMediaLabelVisibile => !LeftColumnImageVisible;
        public bool IsRightColumnNoMediaLabelVisibile => !RightColumnImageVisible;
        
        /// <summary>
        /// The translation is looked up on every read, so it follows the current language.
        /// </summary>
        public string NoMediaText => _textSource.GetText(TranslationKeys.ItemExtraTabMediaSourceNotFound);

        public byte[] LeftColumnImageBytes
        {
            get => _leftColumnImageBytes;
            set
            {
                _leftColumnImageBytes = value;
                // The computed flags have no setters, so the bytes setter raises their change
                // notifications to make bound views recheck them.
                RaisePropertyChanged(nameof(LeftColumnImageBytes));
                RaisePropertyChanged(nameof(IsLeftColumnNoMediaLabelVisibile));
                RaisePropertyChanged(nameof(LeftColumnActivityIndicatorVisible));
                RaisePropertyChanged(nameof(LeftColumnImageVisible));
            }
        }
        public byte[] RightColumnImageBytes
        {
            get => _rightColumnImageBytes;
            set
            {
                // Mirrors the left setter for the right column's dependent flags.
                _rightColumnImageBytes = value;
                RaisePropertyChanged(nameof(RightColumnImageBytes));
                RaisePropertyChanged(nameof(IsRightColumnNoMediaLabelVisibile));
                RaisePropertyChanged(nameof(RightColumnImageVisible));
                RaisePropertyChanged(nameof(RightColumnActivityIndicatorVisible));
            }
        }
    } 
}
